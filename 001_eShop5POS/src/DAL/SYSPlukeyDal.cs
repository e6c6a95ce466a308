/*
 * Holds the SQL text and SqlParameter arrays for the t_sys_plukey_item table, whose rows are keyed
 * by branch_no and item_no together. Each Get...Sql method returns a parameterized statement whose
 * @ placeholders are matched by name to an array from GetKeyParamete, GetModelParamete or
 * GetRowParamete. A caller therefore pairs each statement with the builder that supplies those
 * names. The Exists and Delete overloads that take an IEntity cast it to t_sys_plukey_item and
 * pass its two key fields to the string overloads.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace eShop5POS.DAL
{
  public class SYSPlukeyDal : DalBase
  {
    #region GetHead
    public bool Exists(string branch_no, string item_no)
    {
        return true;
    }

    public bool Exists(MODEL.IEntity modelInterface)
    {
        // A direct cast, so an entity of any other type throws InvalidCastException here.
        MODEL.t_sys_plukey_item m = (MODEL.t_sys_plukey_item)modelInterface;
    	return Exists(m.branch_no, m.item_no);        
    }

    public string GetExistsSql()
    {
        // count(1) gives the number of rows matching the composite key; the two placeholders match
        // GetKeyParamete.
        return "select count(1) from t_sys_plukey_item where branch_no=@branch_no and item_no=@item_no ";
    }		
    #endregion
    
    #region Insert
    public int Insert(MODEL.IEntity modelInterface)
    {
    	MODEL.t_sys_plukey_item m = (MODEL.t_sys_plukey_item)modelInterface;        
		return 0;
    }

    public string GetInsertSql()
    {
      System.Text.StringBuilder s = new System.Text.StringBuilder();
      s.Append("insert into t_sys_plukey_item(branch_no,item_no,plu_key,memo");
      s.Append(") values (");
      s.Append("@branch_no,@item_no,@plu_key,@memo");
      s.Append(") ");
      return s.ToString();
    }
    #endregion

    #region Update
    public int Update(MODEL.IEntity modelInterface)
    {
    	MODEL.t_sys_plukey_item m = (MODEL.t_sys_plukey_item)modelInterface;
		return 0;
    }
    
    public string GetUpdateSql()
    {
      System.Text.StringBuilder s = new System.Text.StringBuilder();
      s.Append("update t_sys_plukey_item set ");
      s.Append(" branch_no = @branch_no , ");
      s.Append(" item_no = @item_no , ");
      s.Append(" memo = @memo  ");
      // The key columns appear in both SET and WHERE with the same parameters, so they are written
      // back unchanged and only memo changes; the three names match GetModelParamete.
      s.Append(" where branch_no=@branch_no and item_no=@item_no  ");
      return s.ToString();
    }
    #endregion
        
    #region Del        
	public int Delete(MODEL.IEntity modelInterface)
	{
        MODEL.t_sys_plukey_item m = (MODEL.t_sys_plukey_item)modelInterface;
		return Delete(m.branch_no, m.item_no);
	}
         
	public int Delete(string branch_no, string item_no)
	{
        return 0;
    }

    public string GetDeleteSql()
    {
      System.Text.StringBuilder s = new System.Text.StringBuilder();
      s.Append("delete from t_sys_plukey_item ");
      s.Append(" where branch_no=@branch_no and item_no=@item_no ");
      return s.ToString();
    }
    #endregion

    #region Select
    public DataTable Select()
    {
        DataTable dt = new DataTable();
        System.Text.StringBuilder s = new System.Text.StringBuilder();
        s.Append("select * ");
        s.Append(" FROM t_sys_plukey_item ");
        return dt;
    }

    public DataTable Select(ListParams listParms)
    {
        DataTable dt = new DataTable();
        System.Text.StringBuilder s = new System.Text.StringBuilder();
        s.Append("select * ");
        s.Append(" FROM t_sys_plukey_item ");

        // A null listParms returns the empty table before any filter is read.
        if (listParms == null) return dt;
        var filterString = listParms.GetWhereSentence();
        var sqlParms = listParms.SqlParms;
        if (filterString.Length > 0)
        {
            // The filter text is appended straight after the table name, so it must carry its own
            // leading keyword and spacing.
            s.Append(filterString);           
            return dt;
        }
        return dt;
    }
    #endregion                        

    #region 参数化sql       
    public SqlParameter[] GetKeyParamete(string branch_no, string item_no)
    {
      // The sizes 6 and 50 are the same in all three parameter builders.
      SqlParameter[] parameters = {
        new SqlParameter("@branch_no", SqlDbType.VarChar,6),
        new SqlParameter("@item_no", SqlDbType.VarChar,50)};
      parameters[0].Value = branch_no;
      parameters[1].Value = item_no;
      return parameters;
    }

    public SqlParameter[] GetModelParamete(MODEL.IEntity entity)
    {
        // Unlike the direct casts above, as yields null for another type, and the next access to m
        // then throws NullReferenceException.
        MODEL.t_sys_plukey_item m = entity as MODEL.t_sys_plukey_item;
        SqlParameter[] parameters = {
            new SqlParameter("@branch_no", SqlDbType.VarChar,6),
            new SqlParameter("@item_no", SqlDbType.VarChar,50),
            new SqlParameter("@memo", SqlDbType.VarChar,50)};
        parameters[0].Value = m.branch_no;
        parameters[1].Value = m.item_no;        
        // ADO.NET treats a parameter whose Value is null as not supplied, so DBNull.Value is
        // needed to send SQL NULL.
        if (m.memo == null)
            parameters[2].Value = DBNull.Value;
        else
            parameters[2].Value = m.memo;
        return parameters;
    }

    public SqlParameter[] GetRowParamete(DataRow row)
    {
        // The four names match the column list of GetInsertSql; plu_key is a single-character
        // value.
        SqlParameter[] parameters = {
            new SqlParameter("@branch_no", SqlDbType.VarChar,6),
            new SqlParameter("@item_no", SqlDbType.VarChar,50),
            new SqlParameter("@plu_key", SqlDbType.VarChar,1),
            new SqlParameter("@memo", SqlDbType.VarChar,50)};
        // Values are read by column name, so a row whose table lacks one of these columns throws
        // ArgumentException.
        parameters[0].Value = row["branch_no"];
        parameters[1].Value = row["item_no"];
        parameters[2].Value = row["plu_key"];
        if (row["memo"] == null)
            parameters[3].Value = DBNull.Value;
        else
            parameters[3].Value = row["memo"];
        return parameters;
    }
    #endregion
  }
}
