// Stand-in for the SimpleSQL plug-in, handing on to sqlite-net. The game's database lives in
// Application.persistentDataPath, made from the shipped game.sql the first time, so scores last between runs.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SimpleSQL
{
	public class PrimaryKeyAttribute : SQLite.PrimaryKeyAttribute { }

	public class SimpleSQLManager : MonoBehaviour
	{
		SQLite.SQLiteConnection connection;

		SQLite.SQLiteConnection Connection
		{
			get
			{
				if (connection == null)
				{
					string path = Path.Combine(Application.persistentDataPath, "game.db");
					bool fresh = !File.Exists(path);
					connection = new SQLite.SQLiteConnection(path);
					if (fresh)
						SQLitePCL.raw.sqlite3_exec(connection.Handle, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "game.sql")));
				}
				return connection;
			}
		}

		public List<T> Query<T>(string sql, params object[] args) where T : new()
		{
			return Connection.Query<T>(sql, args);
		}

		public int Execute(string sql, params object[] args)
		{
			return Connection.Execute(sql, args);
		}

		void OnDestroy()
		{
			if (connection != null) connection.Close();
		}
	}
}
