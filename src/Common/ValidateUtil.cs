/*
 * Checks input text character by character.
 */
using System;

namespace ralralix.Common
{
	/// <summary>
	/// 输入检查。
	/// </summary>
	public class ValidateUtil
	{
		/// <summary>是否全为数字（不能为空）</summary>
		public static bool isNumeric(string text)
		{
			if (text == null || text == "") return false;
			foreach (char c in text)
				if (c < '0' || c > '9') return false;
			return true;
		}
	}
}
