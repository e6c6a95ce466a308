/*
 * Passes create, read, update, delete, count and paging calls for
 * eShop5POS.MODEL.t_vip_birthday_plan_detail records, keyed by the pair plan_no and code_no, on to
 * one data-access object. It adds no checks of its own. Its only extra work is turning the
 * DataTable that the data layer returns into a list of models.
 */
using System.Data;
using System.Collections.Generic;
using eShop5POS.MODEL;
namespace eShop5POS.BLL
{
	/// <summary>
	/// t_vip_birthday_plan_detail
	/// </summary>
	public class t_vip_birthday_plan_detail
	{
		/// <summary>
		/// One data-access instance is created with this object and shared by every method. Nothing
		/// here catches exceptions, so any failure in the data layer reaches the caller unchanged.
		/// </summary>
		private readonly eShop5POS.MODEL.DAL.t_vip_birthday_plan_detail dal=new eShop5POS.MODEL.DAL.t_vip_birthday_plan_detail();
		public t_vip_birthday_plan_detail()
		{}
		#region  方法

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string plan_no,string code_no)
		{
			return dal.Exists(plan_no,code_no);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(eShop5POS.MODEL.t_vip_birthday_plan_detail model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(eShop5POS.MODEL.t_vip_birthday_plan_detail model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string plan_no,string code_no)
		{
			return dal.Delete(plan_no,code_no);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public eShop5POS.MODEL.t_vip_birthday_plan_detail GetModel(string plan_no,string code_no)
		{			
			return dal.GetModel(plan_no,code_no);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetList(string strWhere)
		{
			// strWhere is handed on untouched, so whatever filter text the caller builds goes
			// straight to the data layer.
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得对象实体列表
		/// </summary>
		public List<eShop5POS.MODEL.t_vip_birthday_plan_detail> GetModelList(string strWhere)
		{
			// Uses the same filter path as GetList, so GetList and GetModelList always see the
			// same rows.
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 转换DataTable为List对象
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public List<eShop5POS.MODEL.t_vip_birthday_plan_detail> DataTableToList(DataTable dt)
		{
			// Rows are converted in table order through dal.DataRowToModel. A row that yields null
			// is skipped, so the list can be shorter than the table. An empty table gives an empty
			// list. A null table throws at dt.Rows.
			List<eShop5POS.MODEL.t_vip_birthday_plan_detail> modelList = new List<eShop5POS.MODEL.t_vip_birthday_plan_detail>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				eShop5POS.MODEL.t_vip_birthday_plan_detail model;
				for (int n = 0; n < rowsCount; n++)
				{
					model = dal.DataRowToModel(dt.Rows[n]);
					if (model != null)
					{
						modelList.Add(model);
					}
				}
			}
			return modelList;
		}

		/// <summary>
		/// 获得所有数据列表
		/// </summary>
		public DataTable GetAllList()
		{
			return GetList("");
		}
		/// <summary>
		/// 获取记录总数
		/// </summary>
		public int GetRecordCount(string strWhere)
		{
			return dal.GetRecordCount(strWhere);
		}
		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public DataTable GetListByPage(string strWhere, string orderby, int startIndex, int endIndex)
		{
			return dal.GetListByPage(strWhere, orderby, startIndex, endIndex);
		}
		#endregion
	}
}
