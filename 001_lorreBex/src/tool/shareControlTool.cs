using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System.Net.Http;
using lorreBex.dataStruct;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace lorreBex.tool
{
	/// <summary>
	/// Has no members; nothing is done through this class.
	/// </summary>
	class shareControlTool
	{
	}
}
