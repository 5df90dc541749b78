/*
 * Defines an empty class; its only member is a constructor that does nothing.
 */
using System.Windows.Forms;

namespace lorreBex.tool
{
    class wallnetControlTool
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public wallnetControlTool()
        {
        }
    }
}
