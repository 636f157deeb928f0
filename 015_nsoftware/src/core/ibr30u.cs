/*
 * Holds one name and value pair, the form in which ibr30cv stores each result property; b()
 * returns a MemberwiseClone sharing both text objects.
 */
namespace nsoftware.core {
    using System;

    internal class ibr30u {
        private ibr30dr name = new ibr30dr();
        private ibr30dr value = new ibr30dr();

        public ibr30u() {}

        public String c() { return name.a(); }
        public String a() { return value.a(); }
        public void b(String text) { name.j(text); }
        public void a(String text) { value.j(text); }
        public Object b() { return MemberwiseClone(); }
    }
}
