// ADODB stand-in (not Microsoft's COM ADO library, which can't run here): just the members that
// SGTHelper calls, doing their work over the framework's System.Data.SqlClient.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;

namespace ADODB
{
    public enum CursorLocationEnum { adUseClient = 3 }
    public enum CursorTypeEnum { adOpenStatic = 3 }
    public enum LockTypeEnum { adLockReadOnly = 1 }
    public enum CommandTypeEnum { adCmdText = 1 }
    public enum DataTypeEnum { adInteger = 3, adVarChar = 200 }
    public enum ParameterDirectionEnum { adParamInput = 1 }
    public enum ExecuteOptionEnum { adExecuteNoRecords = 128 }

    public class Connection
    {
        internal string SqlConnectionString { get; private set; }

        /// <summary>
        /// Takes an OLE DB-style connection string (Provider=…;Data Source=…;Initial Catalog=…;
        /// User ID=…;Password=…); the provider is SqlClient here, so that key is left out.
        /// </summary>
        public void Open(string ConnectionString)
        {
            var oleDb = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            var sql = new SqlConnectionStringBuilder { Encrypt = false };
            foreach (string klucz in oleDb.Keys)
            {
                if (!klucz.Equals("Provider", StringComparison.OrdinalIgnoreCase)) sql[klucz] = oleDb[klucz];
            }
            using (var c = new SqlConnection(sql.ConnectionString)) c.Open();
            SqlConnectionString = sql.ConnectionString;
        }
    }

    public class Recordset
    {
        DataTable tabela;
        int wiersz;

        public CursorLocationEnum CursorLocation { get; set; }
        /// <summary>1 while open, 0 when closed, as ADO's adStateOpen and adStateClosed.</summary>
        public int State => tabela == null ? 0 : 1;
        public bool EOF => wiersz >= tabela.Rows.Count;
        /// <summary>Fields are found by name in any letter case; NULL reads as DBNull.Value.</summary>
        public Fields Fields => new Fields(tabela.Rows[wiersz]);

        public void Open(object Source, object ActiveConnection, CursorTypeEnum CursorType, LockTypeEnum LockType, int Options)
        {
            var t = new DataTable();
            using (var adapter = new SqlDataAdapter((string)Source, ((Connection)ActiveConnection).SqlConnectionString))
            {
                adapter.Fill(t);
            }
            tabela = t;
            wiersz = 0;
        }

        public void MoveNext() => wiersz++;
        public void Close() => tabela = null;
    }

    public class Fields
    {
        readonly DataRow wiersz;
        internal Fields(DataRow r) { wiersz = r; }
        public Field this[string Name] => new Field { Value = wiersz[Name] };
    }

    public class Field
    {
        public object Value { get; internal set; }
    }

    public class Parameter
    {
        public string Name { get; set; }
        public DataTypeEnum Type { get; set; }
        public ParameterDirectionEnum Direction { get; set; }
        public int Size { get; set; }
        public object Value { get; set; }
    }

    public class Parameters
    {
        internal readonly List<Parameter> Lista = new List<Parameter>();
        public void Append(object Object) => Lista.Add((Parameter)Object);
    }

    public class CommandClass
    {
        public Connection ActiveConnection { get; set; }
        public string CommandText { get; set; }
        public CommandTypeEnum CommandType { get; set; }
        public Parameters Parameters { get; } = new Parameters();

        public Parameter CreateParameter(string Name, DataTypeEnum Type, ParameterDirectionEnum Direction, int Size, object Value)
        {
            return new Parameter { Name = Name, Type = Type, Direction = Direction, Size = Size, Value = Value };
        }

        /// <summary>
        /// Binds the ? markers outside quotes to the parameters in the order they were appended.
        /// Every caller asks for adExecuteNoRecords, so no records are returned.
        /// </summary>
        public Recordset Execute(out object RecordsAffected, ref object Parameters, int Options)
        {
            var sql = new StringBuilder();
            int n = 0;
            bool wCudzyslowie = false;
            foreach (char c in CommandText)
            {
                if (c == '\'') wCudzyslowie = !wCudzyslowie;
                if (c == '?' && !wCudzyslowie) sql.Append("@p" + n++); else sql.Append(c);
            }
            using (var polaczenie = new SqlConnection(ActiveConnection.SqlConnectionString))
            using (var cmd = new SqlCommand(sql.ToString(), polaczenie))
            {
                for (int i = 0; i < this.Parameters.Lista.Count; i++)
                {
                    cmd.Parameters.AddWithValue("@p" + i, this.Parameters.Lista[i].Value ?? DBNull.Value);
                }
                polaczenie.Open();
                RecordsAffected = cmd.ExecuteNonQuery();
            }
            return null;
        }
    }
}
