// Stand-in for Boo's runtime (Boo.Lang.Runtime), which the registry does not serve: only the truth
// rule that the scripts call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// Boo's truth rule: null, false, numeric 0 and "" are false; everything else is true.
		/// </summary>
		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool) return (bool)value;
			if (value is string) return ((string)value).Length > 0;
			var number = value as IConvertible;
			TypeCode code = number == null ? TypeCode.Object : number.GetTypeCode();
			return code < TypeCode.SByte || code > TypeCode.Decimal || Convert.ToDecimal(value) != 0;
		}
	}
}
