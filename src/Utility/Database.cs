/*
 * Reads, inserts and deletes rows of the DIAGNOSI table through one Firebird connection and an
 * optional transaction. The connection is created from the stored string on first use and opened
 * on demand. After each operation it is closed unless a transaction is active. Calls made between
 * StartTransaction and StopTransaction share that transaction and are committed together. Errors
 * are reported as false or null rather than thrown.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace Utility
{
	class Database
	{
		public Database(string strConn)
		{
			// Only the string is kept; no connection is created until the first operation needs
			// one.
			_strConn = strConn;
		}
		~Database()
		{
			// The transaction and connection may already be finalized: an exception here would
			// end the process, so it is ignored.
			try
			{
				if (null != _tran)
					_tran.Rollback();
				_tran = null;
				if (null != _conn)
					_conn.Close();
				_conn = null;
			}
			catch
			{
			}
		}

		private string _strConn;
		private FbConnection _conn;
		private FbTransaction _tran;

		#region Database Transactions
		public void StartTransaction()
		{
			if (null == _conn)
				_conn = new FbConnection(_strConn);
			if (_conn.State != ConnectionState.Open)
			{
				// Close comes before Open so that a connection left in any state other than Open
				// can be opened again.
				_conn.Close();
				_conn.Open();
			}
			// An unfinished earlier transaction is rolled back, not committed, so calling this
			// twice discards the writes made since the first call.
			if (null != _tran)
				_tran.Rollback();
			_tran = _conn.BeginTransaction();
		}

		/// <summary>
		/// Returns true when there is no transaction. The transaction is dropped whether the commit
		/// succeeds or fails; a failed one is rolled back, so the connection can start another.
		/// </summary>
		public bool StopTransaction()
		{
			if (null != _tran)
			{
				try
				{
					_tran.Commit();
				}
				catch
				{
					try
					{
						_tran.Rollback();
					}
					catch
					{
					}
					_tran = null;
					return false;
				}
			}
			_tran = null;
			return true;
		}
		#endregion
		#region App Specific Methods

		public DataTable GetDiagData()
		{
			string strSQL = "Select * from DIAGNOSI";
			return DBRead(strSQL);
		}
		public bool InsertDiagData(string plate, DateTime date, string fileDiag,
			string maker, string model, string version, string type, string system,
			string idEng
		)
		{
			string strSQL;
			strSQL = "Insert into DIAGNOSI ";
			strSQL += " (TARGA, DATA_DIAGNOSI, FILE_DIAGNOSI, CATEGORIA, ";
			strSQL += "  COSTRUTTORE, MODELLO, VERSIONE, TIPO, SISTEMA, ";
			strSQL += "  ID_ENGINE, PROPRIETARIO, KM) ";
			strSQL += "values ";
			// The twelve positional placeholders are bound in the order the parameters are added
			// below, so that order must match the column list.
			strSQL += " (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
			try
			{
				if (null == _conn)
					_conn = new FbConnection(_strConn);
				FbCommand command = new FbCommand(strSQL, _conn);
				if (null != _tran)
					command.Transaction = _tran;
				if (_conn.State != ConnectionState.Open)
				{
					_conn.Close();
					_conn.Open();
				}
				command.Prepare();
				command.Parameters.Add(new FbParameter("TARGA", plate));
				command.Parameters.Add(new FbParameter("DATA_DIAGNOSI", date));
				// The diagnosis text is stored as UTF-8 bytes, not as a string.
				command.Parameters.Add(new FbParameter("FILE_DIAGNOSI", System.Text.Encoding.UTF8.GetBytes(fileDiag)));
				command.Parameters.Add(new FbParameter("CATEGORIA", ""));
				command.Parameters.Add(new FbParameter("COSTRUTTORE", maker));
				command.Parameters.Add(new FbParameter("MODELLO", model));
				command.Parameters.Add(new FbParameter("VERSIONE", version));
				command.Parameters.Add(new FbParameter("TIPO", type));
				command.Parameters.Add(new FbParameter("SISTEMA", system));
				command.Parameters.Add(new FbParameter("ID_ENGINE", idEng));
				command.Parameters.Add(new FbParameter("PROPRIETARIO", ""));
				command.Parameters.Add(new FbParameter("KM", FbDbType.Integer));
				command.ExecuteNonQuery();
				// Inside a transaction the connection stays open, because StopTransaction still
				// needs it to commit.
				if (null == _tran)
					_conn.Close();
				return true;
			}
			catch (Exception)
			{
				// With a transaction active, a failed insert leaves that transaction open; whether
				// the earlier writes are kept is decided by StopTransaction.
				return false;
			}
		}
		public bool DeleteDiagData(string id)
		{
			string strSQL;
			strSQL = "DELETE from DIAGNOSI where ID_DIAGNOSI = @id";
			try
			{
				if (null == _conn)
					_conn = new FbConnection(_strConn);
				FbCommand command = new FbCommand(strSQL, _conn);
				command.Parameters.Add(new FbParameter("@id", id));
				if (null != _tran)
					command.Transaction = _tran;
				if (_conn.State != ConnectionState.Open)
				{
					_conn.Close();
					_conn.Open();
				}
				int affected = command.ExecuteNonQuery();

				if (null == _tran)
					_conn.Close();
				// Returns false when no row has that id, for example when it was already deleted.
				return affected > 0;
			}
			catch (Exception)
			{
				return false;
			}
		}
		private DataTable DBRead(string sql)
		{
			try
			{
				if (null == _conn)
					_conn = new FbConnection(_strConn);
				// Unlike the write methods, this opens the connection only when its state is
				// Closed.
				if (_conn.State == ConnectionState.Closed)
					_conn.Open();
				DataSet data = new DataSet();
				FbDataAdapter da = new FbDataAdapter();
				// When a transaction exists, the query runs inside it and so sees that
				// transaction's uncommitted writes.
				da.SelectCommand = new FbCommand(sql, _conn, _tran);
				da.Fill(data);
				if (null == _tran)
					_conn.Close();
				// Callers get null both on error and when the query yields no table.
				return data.Tables.Count > 0 ? data.Tables[0] : null;
			}
			catch
			{
				return null;
			}
		}
		#endregion
	}
}
