/*
 * Passes create, read, update, delete, count and paging calls for
 * eShop5POS.MODEL.t_vip_birthday_plan_master records, keyed by plan_no alone, on to a single
 * data-access object. Apart from turning DataTable results into model lists, it adds no behaviour
 * of its own.
 */
using System.Data;
using System.Collections.Generic;
using eShop5POS.MODEL;
namespace eShop5POS.BLL
{
	/// <summary>
	/// t_vip_birthday_plan_master
	/// </summary>
	public class t_vip_birthday_plan_master
	{
		/// <summary>
		/// Every method here works through this one data-access instance. No method catches
		/// exceptions, so errors and return values are exactly those of the data layer.
		/// </summary>
		private readonly eShop5POS.MODEL.DAL.t_vip_birthday_plan_master dal=new eShop5POS.MODEL.DAL.t_vip_birthday_plan_master();
		public t_vip_birthday_plan_master()
		{}
		#region  方法

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public bool Exists(string plan_no)
		{
			return dal.Exists(plan_no);
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Add(eShop5POS.MODEL.t_vip_birthday_plan_master model)
		{
			return dal.Add(model);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public bool Update(eShop5POS.MODEL.t_vip_birthday_plan_master model)
		{
			return dal.Update(model);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(string plan_no)
		{
			return dal.Delete(plan_no);
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public eShop5POS.MODEL.t_vip_birthday_plan_master GetModel(string plan_no)
		{			
			return dal.GetModel(plan_no);
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public DataTable GetList(string strWhere)
		{
			// The filter string is not checked or changed here; it goes to the data layer as
			// given.
			return dal.GetList(strWhere);
		}
		/// <summary>
		/// 获得对象实体列表
		/// </summary>
		public List<eShop5POS.MODEL.t_vip_birthday_plan_master> GetModelList(string strWhere)
		{
			// Shares the filter path with GetList, so the models match the rows GetList would
			// return for the same strWhere.
			DataTable dt = dal.GetList(strWhere);
			return DataTableToList(dt);
		}
		/// <summary>
		/// 转换DataTable为List对象
		/// </summary>
		/// <param name="dt"></param>
		/// <returns></returns>
		public List<eShop5POS.MODEL.t_vip_birthday_plan_master> DataTableToList(DataTable dt)
		{
			// Each row goes through dal.DataRowToModel in order, and rows that convert to null are
			// dropped. Zero rows give an empty list rather than null. Passing a null table throws
			// when dt.Rows is read.
			List<eShop5POS.MODEL.t_vip_birthday_plan_master> modelList = new List<eShop5POS.MODEL.t_vip_birthday_plan_master>();
			int rowsCount = dt.Rows.Count;
			if (rowsCount > 0)
			{
				eShop5POS.MODEL.t_vip_birthday_plan_master model;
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
