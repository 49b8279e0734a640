// Stand-in for the Boo runtime (Boo.Lang): only the helper the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// Boo's "+" on a string and any value: the two joined as text, e.g. "wayPoint" + 3 gives
		/// "wayPoint3".
		/// </summary>
		public static string op_Addition(string lhs, object rhs)
		{
			return string.Concat(lhs, System.Convert.ToString(rhs, System.Globalization.CultureInfo.InvariantCulture));
		}
	}
}
