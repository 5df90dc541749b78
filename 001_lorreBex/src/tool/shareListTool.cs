/*
 * Provides getRecvIdList, which ignores its argument and always returns a new, empty list of
 * strings.
 */
using System.Collections.Generic;
using System.Net.Http;
using lorreBex.dataStruct;
using Newtonsoft.Json;
using System.Security.Cryptography;
using lorreBex.tool;

namespace lorreBex.tool
{
	class shareListTool
	{
		public List<string> getRecvIdList(string filenamecode)
		{
			List<string> lstIdValue = new List<string>();
			return lstIdValue;
		}
	}
}
