-- Stand-in for the Oracle package pos_settelment_monitor: a MariaDB database of that name and its three procedures.
DROP DATABASE IF EXISTS pos_settelment_monitor;
CREATE DATABASE pos_settelment_monitor;
USE pos_settelment_monitor;

CREATE TABLE ptlf (id INT AUTO_INCREMENT PRIMARY KEY, file_date DATE NOT NULL, settled TINYINT NOT NULL DEFAULT 0);
INSERT INTO ptlf (file_date, settled) VALUES
  ('2026-12-01', 1), ('2026-12-01', 0), ('2026-12-01', 0), ('2026-12-01', 0),
  ('2026-12-02', 0), ('2026-12-02', 0),
  ('2026-12-03', 1), ('2026-12-03', 1);

CREATE USER IF NOT EXISTS posmonitor@localhost IDENTIFIED BY 'posmonitor';
GRANT ALL ON pos_settelment_monitor.* TO posmonitor@localhost;

DELIMITER //
CREATE PROCEDURE get_ptlf_files()
  SELECT DISTINCT DATE_FORMAT(file_date, '%Y-%m-%d') AS file_date FROM ptlf ORDER BY file_date//

CREATE PROCEDURE display_percent(IN p_date VARCHAR(10), OUT p_tot_num INT, OUT p_calc_num INT, OUT p_percent DECIMAL(5,2))
BEGIN
  SELECT COUNT(*), SUM(settled) INTO p_tot_num, p_calc_num FROM ptlf WHERE file_date = p_date;
  SET p_percent = p_calc_num * 100 / p_tot_num;
END//

CREATE PROCEDURE execute_next_pos()
  UPDATE ptlf SET settled = 1 WHERE id IN (SELECT MIN(id) FROM ptlf WHERE settled = 0 GROUP BY file_date)//
DELIMITER ;
