using System.Collections.Generic;
namespace eShop5POS.MODEL
{
    /// <summary>
    /// (修改)OA2.0二期，绑定组件的类型，Value/Text属性，可以隐藏传值Text属性，改为Value对象
    /// </summary>
    public class KeyValuePair<T>
    {
        /// <summary>
        /// Key值主键
        /// </summary>
        public string key { get; set; }
        /// <summary>
        /// Text名字
        /// </summary>
        public string value { get; set; }
        /// <summary>
        /// 隐藏字段，传值
        /// </summary>
        public T hiddenObj { get; set; }
    }
}
