/*
 * Holds a long, a bool and five text values, each with one getter and one setter whose names do
 * not line up across slots: e() and d(String) serve text1, f() and a(String) text2, h() and
 * e(String) text3, c() and b(String) text4, d() and c(String) text5. a() returns a MemberwiseClone
 * sharing the five text objects.
 */
namespace nsoftware.core {
    using System;

    internal class ibr30fo {
        private long number;
        private bool flag;
        private ibr30dr text1 = new ibr30dr();
        private ibr30dr text2 = new ibr30dr();
        private ibr30dr text3 = new ibr30dr();
        private ibr30dr text4 = new ibr30dr();
        private ibr30dr text5 = new ibr30dr();

        public ibr30fo() {
            number = 0;
            flag = false;
        }

        public String e() { return text1.a(); }
        public String f() { return text2.a(); }
        public String h() { return text3.a(); }
        public String d() { return text5.a(); }
        public String c() { return text4.a(); }
        public long g() { return number; }
        public bool b() { return flag; }
        public void d(String value) { text1.j(value); }
        public void a(String value) { text2.j(value); }
        public void e(String value) { text3.j(value); }
        public void b(String value) { text4.j(value); }
        public void c(String value) { text5.j(value); }
        public void a(long value) { number = value; }
        public void a(bool value) { flag = value; }
        public Object a() { return MemberwiseClone(); }
    }
}
