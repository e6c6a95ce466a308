/*
 * Holds the display and behaviour settings of one grid column. These cover the bound field name,
 * heading, width, alignment, visibility, read-only and print flags, summing, formatting, price
 * permission, status text, calculated-column data, and an optional editor control with its lookup
 * table. Values are set mostly through overloaded constructors, and each overload ending in bool
 * isPrint chains to the matching overload without it and then overrides _isPrint. Fields that a
 * constructor does not assign keep their initializers, so defaults differ between overloads: most
 * display overloads force read-only to true, a few leave it false, and printing stays on unless a
 * constructor turns it off. Every value stays writable afterwards through the properties.
 */
using System;
using System.Data;

namespace eShop5POS
{
    /// <summary>
    /// Marked serializable, so every field, including the referenced DataTable, is part of the
    /// object's serialized form.
    /// </summary>
    [Serializable]
    public class DataColumnParm
    {
        #region 构造函数

        /// <summary>
        /// Leaves every field at its initializer: visible, printable, width 100, editable, and no
        /// name or heading.
        /// </summary>
        public DataColumnParm()
        {

        }

        /// <summary>
        /// Basic display column: visible, read-only and left aligned, with the width kept at the
        /// default of 100.
        /// </summary>
        public DataColumnParm(string columnName, string headText)
        {
            this._columnName = columnName;
            this._headText = headText;
            this._isVisiable = true;
            this._isReadonly = true;
            this._direction = AlignmentMethod.Left;
        }
        public DataColumnParm(string columnName, string headText,bool isPrint):
            this(columnName,headText)
        {
            this._isPrint = isPrint;
        }
        /// <summary>
        /// Unlike the overloads around it, this one leaves _isReadonly at its default of false, so
        /// such columns are editable.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width,bool isVisiable)
        {
            this._columnName = columnName;
            this._headText = headText;
            this._width = width;
            this._isVisiable = isVisiable;
            this._direction = AlignmentMethod.Left;
        }
        /// <summary>
        /// Chains to the width-and-visibility overload, so this variant also leaves the column
        /// editable.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, bool isVisiable,bool isPrint):this(columnName, headText, width, isVisiable)
        {
            this._isPrint = isPrint;
        }
        /// <summary>
        /// Like the two-string overload but with an explicit width; the column is visible and
        /// read-only.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width)
        {
            this._columnName = columnName;
            this._headText = headText;
            this._width = width;
            this._isVisiable = true;
            this._isReadonly = true;
            this._direction = AlignmentMethod.Left;
        }
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction)
        {
            this._columnName = columnName;
            this._headText = headText;
            this._width = width;
            this._direction = direction;
            this._isVisiable = true;
            this._isReadonly = true;
        }
        /// <summary>
        /// Adds the price permission while the format stays at the enum's default value.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction,PriceGrantType priceGrantType)
        {
            this._columnName = columnName;
            this._headText = headText;
            this._width = width;
            this._direction = direction;
            this._isVisiable = true;
            this._isReadonly = true;
            this._priceGrant = priceGrantType;
        }
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, PriceGrantType priceGrantType,bool isPrint)
            : this(columnName, headText, width, direction, priceGrantType)
        {
            this._isPrint = isPrint;
        }
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, GlobalFormatType formatType, PriceGrantType priceGrantType)
        {
            this._columnName = columnName;
            this._headText = headText;
            this._width = width;
            this._direction = direction;
            this._isVisiable = true;
            this._isReadonly = true;
            this._globalFormat = formatType;
            this._priceGrant = priceGrantType;
        }
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, GlobalFormatType formatType, PriceGrantType priceGrantType,bool isPrint)
            : this(columnName, headText, width, direction, formatType, priceGrantType)
        {
            this._isPrint = isPrint;
        }
        /// <summary>
        /// The one overload in the alignment family that lets the caller choose read-only;
        /// visibility is still forced on.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, bool isReadonly)
        {
            this._columnName = columnName;
            this._headText = headText;
            this._width = width;
            this._direction = direction;
            this._isVisiable = true;
            this._isReadonly = isReadonly;
        }
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, bool isReadonly,bool isPrint):this(columnName, headText, width, direction, isReadonly)
        {
            this._isPrint = isPrint;
        }
        /// <summary>
        /// isSum marks the column for totalling, while visibility and read-only are fixed to true.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, bool isSum, 
           GlobalFormatType formatType, PriceGrantType priceGrantType)
        {
            this._columnName = columnName;
            this._headText = headText;
            this._width = width;
            this._direction = direction;
            this._isSum = isSum;
            this._isVisiable = true;
            this._isReadonly = true;
            this._globalFormat = formatType;
            this._priceGrant = priceGrantType;
        }

        /// <summary>
        /// Full form in which visibility and read-only come from the caller instead of being
        /// forced.
        /// </summary>
        public DataColumnParm(string columnName, string headText,
            int width, AlignmentMethod direction,
            bool isSum, GlobalFormatType formatType,
           PriceGrantType priceGrantType, bool isVisiable, bool isreadOnly)
        {
            this._columnName = columnName;
            this._headText = headText;
            this._isVisiable = isVisiable;
            this._isReadonly = isreadOnly;
            this._width = width;
            this._direction = direction;
            this._isSum = isSum;
            this._globalFormat = formatType;
            this._priceGrant = priceGrantType;
        }

        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, 
            bool isSum, GlobalFormatType formatType, 
            PriceGrantType priceGrantType, bool isVisiable, bool isreadOnly,bool isPrint):
            this(columnName, headText, width, direction, isSum, formatType, priceGrantType, isVisiable, isreadOnly)
        {
            this._isPrint = isPrint;
        }

        /// <summary>
        /// Marks a calculated column: isCalculateColumn goes to _isNewColumn and calculateMethod to
        /// _calculateType, and the other arguments are stored as in the full form.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction,
            bool isSum, GlobalFormatType formatType,
           PriceGrantType priceGrantType, bool isVisiable, bool isReadonly,
           bool isCalculateColumn, string calculateMethod)
        {
            this._columnName = columnName;
            this._headText = headText;
            this._isReadonly = isReadonly;
            this._width = width;
            this._direction = direction;
            this._isNewColumn = isCalculateColumn;
            this._calculateType = calculateMethod;
            this._isVisiable = isVisiable;
            this._isReadonly = isReadonly;
            this._isSum = isSum;
            this._globalFormat = formatType;
            this._priceGrant = priceGrantType;
            this._direction = direction;
        }

        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction,
            bool isSum, GlobalFormatType formatType, 
            PriceGrantType priceGrantType, bool isVisiable, bool isReadonly,
            bool isCalculateColumn, string calculateMethod,bool isPrint):
            this(columnName, headText, width, direction, isSum, formatType, priceGrantType, isVisiable, isReadonly, isCalculateColumn, calculateMethod)
        {
            this._isPrint = isPrint;
        }

        /// <summary>
        /// Column edited through a control of the given ColumnControl kind, with dtData as its
        /// source. It is editable and printable, and visibility keeps its default of true.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, ColumnControl columnCtl, DataTable dtData)
        {
            this._columnName = columnName;
            this._headText = headText;
            this._width = width;
            this._columnCtl = columnCtl;
            this._dtData = dtData;
            this._isReadonly = false;
        }

        /// <summary>
        /// Same as the previous overload, except that the caller chooses read-only and printing is
        /// turned off, whereas the previous overload leaves printing on.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, ColumnControl columnCtl, DataTable dtData, bool isreadOnly)
        {
            this._columnName = columnName;
            this._headText = headText;
            this._width = width;
            this._columnCtl = columnCtl;
            this._dtData = dtData;
            this._isReadonly = isreadOnly;
            this._isPrint = false;
        }

      

        /// <summary>
        /// Name, heading, width, alignment and status are stored; the column is visible and read-only.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, bool isStatus, string statusText)
        {
            this._columnName = columnName;
            this._headText = headText;
            this._width = width;
            this._direction = direction;
            this._isVisiable = true;
            this._isReadonly = true;
            // The status flag and its description text are stored as a pair; this class does not
            // interpret statusText itself.
            this._isStatus = isStatus;
            this._statusText = statusText;
        }

        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, bool isStatus, string statusText, bool isPrint)
            : this(columnName, headText, width, direction, isStatus, statusText)
        {
            this._isPrint = isPrint;
        }

        /// <summary>
        /// Chains to the width-and-alignment overload, so the column is already visible and
        /// read-only before the format is set.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, GlobalFormatType formatType)
            : this(columnName, headText, width, direction)
        {
            this._globalFormat = formatType;
        }

        /// <summary>
        /// Chains the same way and then replaces the forced read-only value with the caller's.
        /// </summary>
        public DataColumnParm(string columnName, string headText, int width, AlignmentMethod direction, GlobalFormatType formatType, bool isreadOnly)
            : this(columnName, headText, width, direction)
        {
            this._globalFormat = formatType;
            this._isReadonly = isreadOnly;
        }

        #endregion

        #region 字段

        private string _columnName;
        /// <summary>
        /// 显示表格的字段名称
        /// </summary>
        public string ColumnName
        {
            get { return _columnName; }
            set { _columnName = value; }
        }

        private string _headText;
        /// <summary>
        /// 表格的栏位显示名称
        /// </summary>
        public string HeadText
        {
            get { return _headText; }
            set { _headText = value; }
        }

        /// <summary>
        /// These field initializers are the defaults for any value a constructor skips.
        /// </summary>
        private bool _isVisiable = true;
        /// <summary>
        /// 当前栏位是否需要显示
        /// </summary>
        public bool IsVisiable
        {
            get { return _isVisiable; }
            set { _isVisiable = value; }
        }

        private bool _isPrint = true;
        /// <summary>
        /// 是否可以打印
        /// </summary>
        public bool IsPrint
        {
            get { return _isPrint; }
            set { _isPrint = value; }
        }

        private bool _isReadonly;
        /// <summary>
        /// 当前栏位是否可以修改
        /// </summary>
        public bool IsReadonly
        {
            get { return _isReadonly; }
            set { _isReadonly = value; }
        }

        /// <summary>
        /// Default width used by every constructor that takes no width argument.
        /// </summary>
        private int _width = 100;
        /// <summary>
        /// 当前栏位的显示宽度
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        private AlignmentMethod _direction;
        /// <summary>
        /// 当前栏位的显示位置  0 左，1  中 ，2 右
        /// </summary>
        public AlignmentMethod Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        private bool _isSum;
        /// <summary>
        /// 当前栏位是否合计显示
        /// </summary>
        public bool IsSum
        {
            get { return _isSum; }
            set { _isSum = value; }
        }

        private ColumnControl _columnCtl;
        /// <summary>
        /// 当前栏位使用的控件
        /// </summary>
        public ColumnControl ColumnCtl
        {
            get { return _columnCtl; }
            set { _columnCtl = value; }
        }

        /// <summary>
        /// Keeps the caller's DataTable reference, so rows later added to or removed from that
        /// table are seen through this property.
        /// </summary>
        private DataTable _dtData;
        /// <summary>
        /// 当前列的引用数据
        /// </summary>
        public DataTable DtData
        {
            get { return _dtData; }
            set { _dtData = value; }
        }

        /// <summary>
        /// Set only by the calculated-column overloads, together with CalculateType.
        /// </summary>
        private bool _isNewColumn;
        /// <summary>
        /// 是否为当前添加的计算列
        /// </summary>
        public bool IsNewColumn
        {
            get { return _isNewColumn; }
            set { _isNewColumn = value; }
        }
      

        private string _calculateType;
        /// <summary>
        /// 计算类型
        /// </summary>
        public string CalculateType
        {
            get { return _calculateType; }
            set { _calculateType = value; }
        }

        private bool _isStatus;
        /// <summary>
        /// 是否状态类型
        /// </summary>
        public bool IsStatus
        {
            get { return _isStatus; }
            set { _isStatus = value; }
        }

        private string _statusText;
        /// <summary>
        /// 状态值描述
        /// </summary>
        public string StatusText
        {
            get { return _statusText; }
            set { _statusText = value; }
        }

        /// <summary>
        /// No constructor sets this value; it starts at zero and changes only through the property.
        /// </summary>
        private decimal _sumDec;
        /// <summary>
        /// 小计值
        /// </summary>
        public decimal SumDec
        {
            get { return _sumDec; }
            set { _sumDec = value; }
        }

        private GlobalFormatType _globalFormat;
        /// <summary>
        /// 全局格式化
        /// </summary>
        public GlobalFormatType GlobalFormat
        {
            get { return _globalFormat; }
            set { _globalFormat = value; }
        }

        /// <summary>
        /// No constructor sets this value; it stays null until assigned through the property.
        /// </summary>
        private string _globalFormatString;
        /// <summary>
        /// 全局格式化字符串
        /// </summary>
        public string GlobalFormatString
        {
            get { return _globalFormatString; }
            set { _globalFormatString = value; }
        }

        private PriceGrantType _priceGrant;
        /// <summary>
        /// 价格权限
        /// </summary>
        public PriceGrantType PriceGrant
        {
            get { return _priceGrant; }
            set { _priceGrant = value; }
        }





        #endregion
    }
}
