// Stand-in for System.Data.OracleClient: only what the page calls, handed on to MariaDB through MySqlConnector.
// The procedure pos_settelment_monitor.X is procedure X of the MariaDB database pos_settelment_monitor.
using MySqlConnector;

namespace System.Data.OracleClient
{
    public enum OracleType { Cursor, VarChar, Number }

    public class OracleConnection
    {
        internal MySqlConnection Connection;

        public OracleConnection(string connectionString) { Connection = new MySqlConnection(connectionString); }

        public void Open() { Connection.Open(); }

        public void Close() { Connection.Close(); }
    }

    public class OracleCommand
    {
        internal MySqlCommand Command = new MySqlCommand();

        public OracleCommand() { Parameters = new OracleParameterCollection(Command); }

        public OracleConnection Connection { set { Command.Connection = value.Connection; } }

        public CommandType CommandType { set { Command.CommandType = value; } }

        public string CommandText { set { Command.CommandText = value; } }

        public OracleParameterCollection Parameters { get; }

        public int ExecuteNonQuery() { return Command.ExecuteNonQuery(); }
    }

    public class OracleParameterCollection
    {
        MySqlCommand command;

        internal OracleParameterCollection(MySqlCommand command) { this.command = command; }

        // A MariaDB procedure returns its rows as a result set, so a Cursor output is not passed on.
        public MySqlParameter Add(string name, OracleType type)
        {
            var parameter = new MySqlParameter(name, type == OracleType.Number ? MySqlDbType.Decimal : MySqlDbType.VarChar);
            if (type != OracleType.Cursor)
                command.Parameters.Add(parameter);
            return parameter;
        }

        public MySqlParameter this[string name] { get { return command.Parameters[name]; } }
    }

    public class OracleDataAdapter
    {
        MySqlDataAdapter adapter;

        public OracleDataAdapter(OracleCommand command) { adapter = new MySqlDataAdapter(command.Command); }

        public int Fill(DataSet dataSet) { return adapter.Fill(dataSet); }
    }
}
