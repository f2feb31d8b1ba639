/*
 * Static helpers that run OLE DB commands as non-query, reader, scalar or DataTable calls. Most
 * come with overloads for a connection string, a caller's connection, or a transaction, and every
 * one goes through PrepareCommand to open the connection and attach text, type and parameters.
 * Connection-string overloads create and dispose their own connection, except ExecuteReader, which
 * hands the connection to the reader. Connection and transaction overloads leave the connection
 * open for the caller. Parameter arrays can also be cached under a key and handed back as clones.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;

namespace RendaLio.DAL
{
	/// <summary>
	/// 數據訪問抽象基礎類
	/// </summary>
	public abstract class OleDbHelper
	{
		public static string ConnectionStringLocal=string.Empty;
        // Hashtable to store cached parameters
		private static Hashtable parmCache = Hashtable.Synchronized(new Hashtable());

	    public static int ExecuteNonQuery(String connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
		{
			OleDbCommand cmd = new OleDbCommand();

			using (OleDbConnection conn = new OleDbConnection(connectionString))
			{
				PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
				int val = cmd.ExecuteNonQuery();
				// Parameters are detached after running so the same OleDbParameter objects can be
				// added to another command, since ADO.NET refuses a parameter that still belongs
				// to another collection.
				cmd.Parameters.Clear();
				return val;
			}
		}

		public static int ExecuteNonQuery(OleDbConnection connection, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
		{
			OleDbCommand cmd = new OleDbCommand();
			// The caller's connection is opened if needed and left open; closing it stays with the
			// caller.
			PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
			int val = cmd.ExecuteNonQuery();
			cmd.Parameters.Clear();
			return val;
		}

		public static int ExecuteNonQuery(OleDbTransaction trans, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
		{
			OleDbCommand cmd = new OleDbCommand();
			// Runs on the transaction's connection inside that transaction; commit or rollback
			// stays with the caller.
			PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
			int val = cmd.ExecuteNonQuery();
			cmd.Parameters.Clear();
			return val;
		}
        
		public static OleDbDataReader ExecuteReader(String connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
		{
			OleDbCommand cmd = new OleDbCommand();
			OleDbConnection conn = new OleDbConnection(connectionString);
	
			try
			{
				PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
				// CloseConnection ties the connection to the reader, so disposing the reader
				// closes it. The caller must dispose the reader or the connection stays open.
				OleDbDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
				cmd.Parameters.Clear();
				return rdr;
			}
			catch
			{
				// On failure no reader owns the connection yet, so it is closed here before
				// rethrowing.
				conn.Close();
				throw;
			}
		}

		public static object ExecuteScalar(String connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
		{
			OleDbCommand cmd = new OleDbCommand();

			using (OleDbConnection connection = new OleDbConnection(connectionString))
			{
				PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
				// Returns the first column of the first row, or null when there are no rows.
				object val = cmd.ExecuteScalar();
				cmd.Parameters.Clear();
				return val;
			}
		}

		public static object ExecuteScalar(OleDbConnection connection, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
		{
			OleDbCommand cmd = new OleDbCommand();
			PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
			object val = cmd.ExecuteScalar();
			cmd.Parameters.Clear();
			return val;
		}

		public static object ExecuteScalar(OleDbTransaction trans, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
		{
			OleDbCommand cmd = new OleDbCommand();
			PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
			object val = cmd.ExecuteScalar();
			cmd.Parameters.Clear();
			return val;
		}

        public static DataTable ExecuteDataTable(String connectionString, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();

            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
                DataTable val = new DataTable();
                OleDbDataAdapter DataAdapter = new OleDbDataAdapter(cmd);
                // Fill reads all rows while the connection is open, and the using block then
                // closes it.
                DataAdapter.Fill(val);
                cmd.Parameters.Clear();
                return val;
            }
        }

        public static DataTable ExecuteDataTable(OleDbConnection connection, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();
            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            DataTable val = new DataTable();
            OleDbDataAdapter DataAdapter = new OleDbDataAdapter(cmd);
            // Fill on an already open connection leaves it open afterwards.
            DataAdapter.Fill(val);
            cmd.Parameters.Clear();
            return val;
        }

        public static DataTable ExecuteDataTable(OleDbTransaction trans, CommandType cmdType, string cmdText, params OleDbParameter[] commandParameters)
        {
            OleDbCommand cmd = new OleDbCommand();
            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            DataTable val = new DataTable();
            OleDbDataAdapter DataAdapter = new OleDbDataAdapter(cmd);
            DataAdapter.Fill(val);
            cmd.Parameters.Clear();
            return val;
        }

		public static void CacheParameters(string cacheKey, params OleDbParameter[] commandParameters)
		{
			parmCache[cacheKey] = commandParameters;
		}

		public static OleDbParameter[] GetCachedParameters(string cacheKey)
		{
			// An unknown key gives null rather than an empty array.
			OleDbParameter[] cachedParms = (OleDbParameter[])parmCache[cacheKey];

			if (cachedParms == null)
				return null;

			OleDbParameter[] clonedParms = new OleDbParameter[cachedParms.Length];

			// Each parameter is cloned so callers can set values or attach them to a command
			// without touching the cached copies.
			for (int i = 0, j = cachedParms.Length; i < j; i++)
				clonedParms[i] = (OleDbParameter)((ICloneable)cachedParms[i]).Clone();

			return clonedParms;
		}

		private static void PrepareCommand(OleDbCommand cmd, OleDbConnection conn, OleDbTransaction trans, CommandType cmdType, string cmdText, OleDbParameter[] cmdParms)
		{
			// Opens only a connection that is not already open, so an open caller connection is
			// reused as is.
			if (conn.State != ConnectionState.Open)
                conn.Open();

			cmd.Connection = conn;
			cmd.CommandText = cmdText;

			// A transaction is attached only when given, and a null parameter array adds nothing.
			if (trans != null)
				cmd.Transaction = trans;

			cmd.CommandType = cmdType;

			if (cmdParms != null)
			{
                foreach (OleDbParameter parm in cmdParms)
                    cmd.Parameters.Add(parm);
			}
		}
	}
}
