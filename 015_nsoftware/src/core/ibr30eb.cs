/*
 * Holds six text values and two flags, both flags starting false, each behind its own getter and
 * setter.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core
{
	/// <summary>
	/// Setters and getters pair crosswise: c(string) feeds i(), a(string) feeds d(), d feeds g(), e
	/// feeds h(), b(string) feeds c(), f feeds f(); a(bool) sets e() and b(bool) sets a().
	/// </summary>
	internal class ibr30eb
	{
		private ibr30dr value1 = new ibr30dr();
		private ibr30dr value2 = new ibr30dr();
		private ibr30dr value3 = new ibr30dr();
		private ibr30dr value4 = new ibr30dr();
		private ibr30dr value5 = new ibr30dr();
		private ibr30dr value6 = new ibr30dr();
		private bool flag1;
		private bool flag2;
		public ibr30eb()
		{
			flag1 = false;
			flag2 = false;
		}
		public string i()
		{
			return value1.a();
		}
		public string d()
		{
			return value2.a();
		}
		public string g()
		{
			return value3.a();
		}
		public string h()
		{
			return value4.a();
		}
		public string c()
		{
			return value5.a();
		}
		public string f()
		{
			return value6.a();
		}
		public bool e()
		{
			return flag1;
		}
		public bool a()
		{
			return flag2;
		}
		public void c(string value)
		{
			value1.j(value);
		}
		public void a(string value)
		{
			value2.j(value);
		}
		public void d(string value)
		{
			value3.j(value);
		}
		public void e(string value)
		{
			value4.j(value);
		}
		public void b(string value)
		{
			value5.j(value);
		}
		public void f(string value)
		{
			value6.j(value);
		}
		public void a(bool value)
		{
			flag1 = value;
		}
		public void b(bool value)
		{
			flag2 = value;
		}
		/// <summary>
		/// MemberwiseClone copies the flags but shares the six ibr30dr holders, so a text setter on
		/// the clone also changes the original.
		/// </summary>
		public object b()
		{
			return MemberwiseClone();
		}
	}
}
