/*
 * Opens its own SQLite connection to sale.db in the application startup folder when constructed
 * and closes it in Dispose, so each instance should be disposed after use.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;

using System.Data.SqlClient;
namespace eShop5POS.DAL
{
    public class ScanShopDal : IDisposable
    {
        string _dbPosItemFileName = Application.StartupPath + "\\sale.db";
        SqlLiteHelper db = new SqlLiteHelper();
        
        #region  实现IDisposable接口


        public ScanShopDal()
        {
            db.ConnectionString = "Data Source=" + _dbPosItemFileName + ";Emulator=True;Encoding=UTF8;";
            db.OpenLite();
        }

        public void Dispose()
          {
              db.CloseLite();
          }

        #endregion


        /// <summary>
        /// Runs the SQL on sale.db with cmdParms bound by name.
        /// </summary>
        public int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {

            // SQL Server parameters are copied into SQLite parameters by name and value only, so
            // their types and directions are dropped.
            return db.ExecuteSql(SQLString, Array.ConvertAll(cmdParms, p => new SQLiteParameter(p.ParameterName, p.Value)));

        }
          
}
}
