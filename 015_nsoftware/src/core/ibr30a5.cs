/*
 * Holds six text values and one integer, each stored and read through its own accessor pair, and
 * a() returns a shallow member-wise copy of the whole object. The accessor letters do not pair up
 * by name: for example, b() reads the value that c(string) writes. Check the field each one
 * touches before wiring callers.
 */
namespace nsoftware.core
{
    internal class ibr30a5
    {
        /// <summary>
        /// Starts at 0 and is changed only by a(int).
        /// </summary>
        private int number;
        /// <summary>
        /// Each text holder is created with the object, so the getters always have an instance to
        /// read.
        /// </summary>
        private ibr30dr text1 = new ibr30dr();
        private ibr30dr text2 = new ibr30dr();
        private ibr30dr text3 = new ibr30dr();
        private ibr30dr text4 = new ibr30dr();
        private ibr30dr text5 = new ibr30dr();
        private ibr30dr text6 = new ibr30dr();

        public ibr30a5()
        {
            this.number = 0;
            return;
        }
        
        public string b()
        {
            return text1.a();
        }
        
        public string d()
        {
            return text2.a();
        }
        
        public string e()
        {
            return text3.a();
        }
        
        public string f()
        {
            return text4.a();
        }
        
        public string h()
        {
            return text5.a();
        }
        
        public string c()
        {
            return text6.a();
        }
        
        public int g()
        {
            return this.number;
        }

        /// <summary>
        /// Writes text1, the value read back by b(), not by c().
        /// </summary>
        public void c(string value)
        {
            text1.j(value);
            return;
        }
        
        public void d(string value)
        {
            text2.j(value);
            return;
        }
        
        /// <summary>
        /// Writes text3, read back by e().
        /// </summary>
        public void a(string value)
        {
            text3.j(value);
            return;
        }
        
        public void e(string value)
        {
            text4.j(value);
            return;
        }
        
        public void b(string value)
        {
            text5.j(value);
            return;
        }
        
        /// <summary>
        /// Writes text6, read back by c().
        /// </summary>
        public void f(string value)
        {
            text6.j(value);
            return;
        }
        
        public void a(int value)
        {
            this.number = value;
            return;
        }
        
        /// <summary>
        /// MemberwiseClone copies field references, so the clone shares these six ibr30dr instances
        /// with the original.
        /// </summary>
        public object a()
        {
            return this.MemberwiseClone();
        }
    }
}
