/*
 * Runs a page where a user picks a date, starts a step in the pos_settelment_monitor database
 * package, and watches a percentage refresh on a timer. Each data method opens its own Oracle
 * connection, calls one stored procedure and closes the connection in a finally block. The
 * dropdown is filled once on first load. The button starts the step, reads the status once and
 * enables the timer. Each timer tick reads the status again.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Web.Services;
using System.Data.OracleClient;

public partial class POS_POSMonitor : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Binding only on the first request keeps the user's dropdown selection across postbacks;
        // rebinding would reset it.
        if (!IsPostBack)
            loadDates();
    }

    protected void btnExecute_Click(object sender, EventArgs e)
    {
        string percentStr = "";
        string errorStr = "";


        Execute(ddlDates.SelectedValue, ref errorStr);
        lblError.Text = errorStr;

        getStatus(ddlDates.SelectedValue,ref percentStr);
        lblProgressBar.Text = percentStr;

        // Enabling the timer starts repeated Tick postbacks that refresh the percentage; nothing
        // in this class turns it off again.
        Timer1.Enabled = true;
        
    }

    private void loadDates()
    {


        string myDBConn = Helper.dbConnection();
        OracleConnection myDBCon = new OracleConnection(myDBConn);
        myDBCon.Open();
        OracleCommand myCmd = new OracleCommand();
        myCmd.Connection = myDBCon;
        myCmd.CommandType = CommandType.StoredProcedure;
        myCmd.CommandText = "pos_settelment_monitor.get_ptlf_files";


        // The procedure returns its rows through this cursor output parameter, which the adapter
        // reads into a table of the DataSet.
        myCmd.Parameters.Add("p_output", OracleType.Cursor).Direction = ParameterDirection.Output;


        OracleDataAdapter da = new OracleDataAdapter(myCmd);
        DataSet ds = new DataSet();      

        // The finally block closes the connection even when Fill throws, and the exception still
        // reaches the caller.
        try
        {
            da.Fill(ds);
            ddlDates.DataSource = ds;
            ddlDates.DataBind();
        }
        finally { myDBCon.Close(); }
    }

    private void getStatus(string date,ref string percent)
    {

        string myDBConn = Helper.dbConnection();
        OracleConnection myDBCon = new OracleConnection(myDBConn);
        myDBCon.Open();
        OracleCommand myCmd = new OracleCommand();
        myCmd.Connection = myDBCon;
        myCmd.CommandType = CommandType.StoredProcedure;
        myCmd.CommandText = "pos_settelment_monitor.display_percent";


        myCmd.Parameters.Add("p_date", OracleType.VarChar).Direction = ParameterDirection.Input;
        myCmd.Parameters.Add("p_tot_num", OracleType.Number).Direction = ParameterDirection.Output;
        myCmd.Parameters.Add("p_calc_num", OracleType.Number).Direction = ParameterDirection.Output;
        myCmd.Parameters.Add("p_percent", OracleType.Number).Direction = ParameterDirection.Output;

        myCmd.Parameters["p_date"].Value = date;

        try
        {
            myCmd.ExecuteNonQuery();
        }
        finally { myDBCon.Close(); }

        // Output values stay on the command after the connection closes. A null p_percent comes
        // back as DBNull, which prints as an empty string.
        percent = myCmd.Parameters["p_percent"].Value.ToString();

    }

    private void Execute(string date, ref string error) { 

        string myDBConn = Helper.dbConnection();
        OracleConnection myDBCon = new OracleConnection(myDBConn);
        myDBCon.Open();
        OracleCommand myCmd = new OracleCommand();
        myCmd.Connection = myDBCon;
        myCmd.CommandType = CommandType.StoredProcedure;
        myCmd.CommandText = "pos_settelment_monitor.execute_next_pos";


        try
        {
            // This procedure is called without any parameters.
            myCmd.ExecuteNonQuery();
        }
        finally { myDBCon.Close(); }
        


    }

    protected void Timer1_Tick(object sender, EventArgs e)
    {
        string percentStr = "";

        // Each tick re-queries the status for whichever date is selected at that moment.
        getStatus(ddlDates.SelectedValue, ref percentStr);
        lblProgressBar.Text = percentStr;
    }
}
