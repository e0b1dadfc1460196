namespace Utility.Business
{
    /// <summary>
    /// 自定义 DateTimePicker 控件类.
    /// 用Custom DateTimePicker类覆盖 DateTimePicker 类,把它的键盘事件处理函数处理完毕后再覆盖返回来.
    /// Customized DateTimePicker class.When override the keymessage function of DateTimePicker class,
    /// customized DateTimePicker class firstly catch the keymessage,design your way of the key message and pass return the DateTimePicker control.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.DateTimePicker" />
    public class CustomDateTimePicker : System.Windows.Forms.DateTimePicker
    {
        /// <summary>
        /// CustomDateTimePicker类的构造函数.
        /// </summary>
        /// <overloads>
        /// 构造一个新的CustomDateTimePicker控件实例.
        /// </overloads>
        public CustomDateTimePicker()
        {
        }

        /// <summary>
        /// CustomDateTimePicker类的ProcessKeyMessage方法.
        /// 自定义处理键盘事件例程,用ref修饰关键字是为了直接引用原始的.
        /// </summary>
        /// <param name="m">The keyboard message.</param>
        /// <returns></returns>
        protected override bool ProcessKeyMessage(ref System.Windows.Forms.Message m)
        {
            //返回自定义的键盘事件处理例程值.
            return this.ProcessKeyEventArgs(ref m);
        }
    }
}
