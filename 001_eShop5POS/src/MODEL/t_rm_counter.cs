/*
 * Holds a cash register's id and name as two plain strings. Both are null until assigned.
 */
namespace eShop5POS.MODEL
{
	/// <summary>
	/// 收款机表
	/// </summary>
	public class t_rm_counter
	{
        /// <summary>
		/// counter_id
		/// </summary>
		public string counter_id
		{
            set { _counter_id = value; }
            get { return _counter_id; }
		}
        /// <summary>
        /// counter_name
        /// </summary>
        public string counter_name
        {
            set { _counter_name = value; }
            get { return _counter_name; }
        }
        #region Model
        private string _counter_id;
        private string _counter_name;
		#endregion Model

	}
}
