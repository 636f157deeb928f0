/*
 * Holds six text values and one integer, starting at 0, behind plain getters and setters.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core
{
	/// <summary>
	/// Setters and getters pair crosswise: d feeds c(), c feeds g(), a feeds h(), e feeds a(), b
	/// feeds b(), f(string) feeds d(), and a(int) sets e().
	/// </summary>
	internal class ibr30fw
	{
		private ibr30dr value1 = new ibr30dr();
		private ibr30dr value2 = new ibr30dr();
		private ibr30dr value3 = new ibr30dr();
		private ibr30dr value4 = new ibr30dr();
		private ibr30dr value5 = new ibr30dr();
		private ibr30dr value6 = new ibr30dr();
		private int number;
		public ibr30fw()
		{
			number = 0;
		}
		public string c()
		{
			return value1.a();
		}
		public string g()
		{
			return value2.a();
		}
		public string h()
		{
			return value3.a();
		}
		public string a()
		{
			return value4.a();
		}
		public string b()
		{
			return value5.a();
		}
		public string d()
		{
			return value6.a();
		}
		public int e()
		{
			return number;
		}
		public void d(string value)
		{
			value1.j(value);
		}
		public void c(string value)
		{
			value2.j(value);
		}
		public void a(string value)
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
		public void a(int value)
		{
			number = value;
		}
		/// <summary>
		/// The clone shares the six ibr30dr holders, so a text setter on either copy changes both;
		/// only the integer is independent.
		/// </summary>
		public object f()
		{
			return MemberwiseClone();
		}
	}
}
