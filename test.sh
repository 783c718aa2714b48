#!/bin/sh
# Drives the page over HTTP as a browser does: a GET, then postbacks carrying the last answer's view state.
cd "$(dirname "$0")"
url=$(./start.sh | tail -1)
pass=0 fail=0
field() { echo "$page" | grep -o "id=\"$1\" value=\"[^\"]*" | cut -d'"' -f4; }
fetch() { page=$(curl -s $url "$@" | tr -d '\r\n\t'); }
post() { fetch --data-urlencode __VIEWSTATE="$(field __VIEWSTATE)" --data-urlencode __EVENTVALIDATION="$(field __EVENTVALIDATION)" "$@"; }
check() {
  name=$1; shift
  for pattern; do echo "$page" | grep -qF "$pattern" || { fail=$((fail+1)); echo "FAIL: $name: $pattern"; return; }; done
  pass=$((pass+1))
}
sql() { mysql pos_settelment_monitor -e "$1"; }

fetch
check "opening lists the PTLF dates" '<option value="2026-12-01">2026-12-01</option><option value="2026-12-02">2026-12-02</option><option value="2026-12-03">2026-12-03</option></select>'

post -d ddlDates=2026-12-02 -d btnExecute=Execute
check "Execute shows the date's new percentage and starts the timer" 'id="lblProgressBar">50.00<' '<span id="lblError"></span>' '"enabled":true'

sql "call execute_next_pos()"
post -d ddlDates=2026-12-01 -d __EVENTTARGET=Timer1
check "a tick shows the selected date's percentage" 'id="lblProgressBar">75.00<'

sql "delete from ptlf"
fetch
post -d btnExecute=Execute
check "no PTLF rows: empty list and percentage, no error" '<select name="ddlDates" id="ddlDates"></select>' '<span id="lblProgressBar"></span><span id="lblError"></span>'

sql "drop table ptlf"
ok=$page; for i in $(seq 9); do page=$ok; post -d __EVENTTARGET=Timer1; done
page=$(sql "select count(*)<5 from information_schema.processlist")
check "failed ticks close their connections" 1

echo "$pass passed, $fail failed"
[ $fail = 0 ]
