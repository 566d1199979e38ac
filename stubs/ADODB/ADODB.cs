// Stand-in for the ADODB COM library (Microsoft ActiveX Data Objects) as the server's ERP
// adapters call it: a Connection over the ERP stand-in's SQLite file, and a Recordset that runs
// the adapters' SQL (translated by StandIn.TSql) and walks the rows it read.
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace ADODB
{
    public enum CursorTypeEnum { adOpenUnspecified = -1, adOpenForwardOnly = 0, adOpenKeyset = 1, adOpenDynamic = 2, adOpenStatic = 3 }
    public enum LockTypeEnum { adLockUnspecified = -1, adLockReadOnly = 1, adLockPessimistic = 2, adLockOptimistic = 3, adLockBatchOptimistic = 4 }
    public enum ObjectStateEnum { adStateClosed = 0, adStateOpen = 1 }
    public enum DataTypeEnum { adInteger = 3, adNumeric = 131, adVarWChar = 202 }
    public enum ParameterDirectionEnum { adParamInput = 1 }

    public class Parameter
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class Parameters : List<Parameter>
    {
        public void Append(object Object) { Add((Parameter)Object); }
    }

    /// <summary>A parameterised statement: its "?" marks take the appended parameters in order.</summary>
    public class Command
    {
        public object ActiveConnection { get; set; }
        public string CommandText { get; set; }
        public Parameters Parameters { get; } = new Parameters();

        /// <summary>
        /// Type, Direction and Size are ignored here; in ADO they are kept on the parameter and
        /// passed to the provider.
        /// </summary>
        public Parameter CreateParameter(string Name, DataTypeEnum Type, ParameterDirectionEnum Direction, int Size, object Value)
        {
            return new Parameter { Name = Name, Value = Value };
        }

        /// <summary>Runs an action statement (INSERT, UPDATE, DELETE); RecordsAffected takes the row count.</summary>
        public Recordset Execute(out object RecordsAffected, ref object Parameters, int Options = -1)
        {
            Connection c = (Connection)ActiveConnection;
            if (c == null || c.conn == null) throw new InvalidOperationException("The connection cannot be used to perform this operation.");
            using (SQLiteCommand cmd = new SQLiteCommand(StandIn.TSql.ToSqlite(CommandText), c.conn))
            {
                // Only the appended Parameters are bound; the Parameters argument and Options are
                // ignored, whereas ADO binds values passed in that argument.
                foreach (Parameter p in this.Parameters) cmd.Parameters.Add(new SQLiteParameter { Value = p.Value ?? DBNull.Value });
                RecordsAffected = cmd.ExecuteNonQuery();
            }
            return new Recordset();
        }
    }

    public class Connection
    {
        internal SQLiteConnection conn;

        public int State { get { return conn != null && conn.State == System.Data.ConnectionState.Open ? (int)ObjectStateEnum.adStateOpen : (int)ObjectStateEnum.adStateClosed; } }

        /// <summary>ConnectionString names the stand-in's SQLite file: "Data Source=path".</summary>
        public void Open(string ConnectionString, string UserID = "", string Password = "", int Options = -1)
        {
            // UserID, Password and Options are ignored and the string goes straight to SQLite,
            // unlike ADO, which hands it to an OLE DB provider.
            conn = new SQLiteConnection(ConnectionString);
            conn.Open();
        }

        public void Close()
        {
            if (conn == null) throw new InvalidOperationException("Operation is not allowed when the object is closed.");
            conn.Close();
            conn = null;
        }

    }

    public class Field
    {
        internal Recordset rs;
        internal int index;
        public object Value { get { return rs.Current[index]; } }
        public string Name { get { return rs.names[index]; } }
    }

    public class Fields
    {
        internal Recordset rs;
        public int Count { get { return rs.names.Count; } }

        public Field this[object Index]
        {
            get
            {
                int i = Index is string ? rs.names.FindIndex(n => string.Equals(n, (string)Index, StringComparison.OrdinalIgnoreCase)) : Convert.ToInt32(Index);
                if (i < 0 || i >= rs.names.Count) throw new IndexOutOfRangeException("Item cannot be found in the collection: " + Index);
                return new Field { rs = rs, index = i };
            }
        }
    }

    public interface _Recordset
    {
        object get_Collect(object Index);
    }

    public class Recordset : _Recordset
    {
        internal List<string> names = new List<string>();
        List<object[]> rows = new List<object[]>();
        int pos;
        bool open;

        public void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType = CursorTypeEnum.adOpenUnspecified, LockTypeEnum LockType = LockTypeEnum.adLockUnspecified, int Options = -1)
        {
            if (open) throw new InvalidOperationException("Operation is not allowed when the object is open.");
            Command command = Source as Command;
            Connection c = (Connection)(command != null ? command.ActiveConnection : ActiveConnection);
            if (c == null || c.conn == null) throw new InvalidOperationException("The connection cannot be used to perform this operation.");
            names.Clear();
            rows.Clear();
            // CursorType and LockType are ignored and all rows are read at once, so MovePrevious
            // and RecordCount work here even where an ADO forward-only cursor would refuse or give
            // -1.
            using (SQLiteCommand cmd = new SQLiteCommand(StandIn.TSql.ToSqlite(command != null ? command.CommandText : Source.ToString()), c.conn))
            {
                if (command != null)
                    foreach (Parameter p in command.Parameters) cmd.Parameters.Add(new SQLiteParameter { Value = p.Value ?? DBNull.Value });
                using (SQLiteDataReader r = cmd.ExecuteReader())
                {
                    for (int i = 0; i < r.FieldCount; i++) names.Add(r.GetName(i));
                    while (r.Read())
                    {
                        object[] row = new object[r.FieldCount];
                        for (int i = 0; i < row.Length; i++) row[i] = StandIn.TSql.Value(r.GetValue(i));
                        rows.Add(row);
                    }
                }
            }
            pos = 0;
            open = true;
        }

        public void Close()
        {
            if (!open) throw new InvalidOperationException("Operation is not allowed when the object is closed.");
            open = false;
        }

        public int State { get { return open ? 1 : 0; } }
        public bool EOF { get { return pos >= rows.Count; } }
        public bool BOF { get { return pos < 0 || rows.Count == 0; } }
        public int RecordCount { get { return rows.Count; } }
        public Fields Fields { get { return new Fields { rs = this }; } }

        internal object[] Current
        {
            get
            {
                if (pos < 0 || pos >= rows.Count) throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted.");
                return rows[pos];
            }
        }

        public void MoveNext()
        {
            if (EOF) throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted.");
            pos++;
        }

        public void MovePrevious()
        {
            if (pos < 0 || rows.Count == 0) throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted.");
            pos--;
        }

        public object get_Collect(object Index)
        {
            return Fields[Index].Value;
        }
    }
}
