/*
 * Declares an empty shareControlTool class with no members.
 */
using System.Net.Http;
using lorreBex.dataStruct;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace lorreBex.tool
{
	class shareControlTool
	{
	}
}
