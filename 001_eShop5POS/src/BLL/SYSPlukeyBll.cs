/*
 * A thin business layer over SYSPlukeyDal for t_sys_plukey_item records. Each method forwards to
 * the DAL, and the write methods turn its returned count into success when that count is above
 * zero.
 */
using eShop5POS.DAL;
using System.Data;
using System.Linq;

namespace eShop5POS.BLL
{
    /// <summary>
    ///  拼音键 业务类
    /// </summary>
	public class SYSPlukeyBll : IBaseBll
    {
        /// <summary>
        /// One DAL instance per business object, and every call goes through it.
        /// </summary>
        eShop5POS.DAL.SYSPlukeyDal _dal = new eShop5POS.DAL.SYSPlukeyDal();
        
        public bool Exists(MODEL.IEntity entity)
        {
            return _dal.Exists(entity);
        }

        public bool Insert(MODEL.IEntity entity)
        {
            // True only when the DAL reports a count above zero; zero or a negative value gives
            // false.
            return _dal.Insert(entity) > 0;
        }

        public bool Update(MODEL.IEntity entity)
        {
            return _dal.Update(entity) > 0;
        }

        public bool Delete(MODEL.IEntity entity)
        {
            return _dal.Delete(entity) > 0;
        }

        public System.Data.DataTable Select(ListParams listParms)
        {
            return _dal.Select(listParms);  
        }

        public DataTable Select()
        {
            return _dal.Select();
        }

        /// <summary>
        /// Maps the four columns through SIString.TryStr; any other columns in the row are ignored.
        /// </summary>
        public MODEL.t_sys_plukey_item DataRowToIEntity(System.Data.DataRow row)
        {
            MODEL.t_sys_plukey_item model = new MODEL.t_sys_plukey_item();
            model.branch_no = SIString.TryStr(row["branch_no"]);
            model.item_no = SIString.TryStr(row["item_no"]);
            model.item_name = SIString.TryStr(row["item_name"]);
            model.memo = SIString.TryStr(row["memo"]);
            return model;
        }
    }
}
