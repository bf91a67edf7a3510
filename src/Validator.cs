/*
 * Regex checks on a value's string form, plus a check that every entry of a string array passes
 * the first one.
 */
using System.Text.RegularExpressions;
using ss;

namespace QQFightClassLibrary
{
	public class Validator
	{
		public static bool IsNumeric(object expression)
		{
			return expression != null && Regex.IsMatch(expression.ToString(), sv.hh());
		}

		public static bool IsDouble(object expression)
		{
			return expression != null && Regex.IsMatch(expression.ToString(), sv.hI());
		}

		public static bool IsNumericArray(string[] strNumber)
		{
			// Null or empty arrays yield false; otherwise the first entry failing IsNumeric, null
			// entries included, ends the loop with false.
			if (strNumber == null)
			{
				return false;
			}
			if (strNumber.Length < 1)
			{
				return false;
			}
			for (int i = 0; i < strNumber.Length; i++)
			{
				if (!IsNumeric(strNumber[i]))
				{
					return false;
				}
			}
			return true;
		}
	}
}
