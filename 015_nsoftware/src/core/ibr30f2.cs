/*
 * Holds a property name and an int sort direction, 0 by default; a() returns a MemberwiseClone,
 * which shares the same name object.
 */
namespace nsoftware.core {
    using System;

    internal class ibr30f2 {
        private int sortDirection;
        private ibr30dr name = new ibr30dr();

        public ibr30f2() { sortDirection = 0; }
        public String b() { return name.a(); }
        public int c() { return sortDirection; }
        public void a(String value) { name.j(value); }
        public void a(int value) { sortDirection = value; }
        public Object a() { return MemberwiseClone(); }
}
}
