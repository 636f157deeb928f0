/*
 * Finds a public method named GetShouldSerialize or GetDescriptiveProps on an object's runtime
 * type and calls it with no arguments. It returns false or null when the object is null or lacks
 * that method.
 */
using System;
using System.Reflection;

namespace nsoftware.InSP {
   class ReflectionUtil {
      public static bool GetShouldSerialize(object obj) {
         if (obj == null)
            return false;
   Type type = obj.GetType();
         MethodInfo method = type.GetMethod("GetShouldSerialize");
         if (method == null)
            return false;
         // The result is unboxed straight to bool, so the found method must return bool.
         return (bool)method.Invoke(obj, null);
      }

      public static string[] GetDescriptiveProps(object obj) {
         if (obj == null)
            return null;
         Type type = obj.GetType();
         MethodInfo method = type.GetMethod("GetDescriptiveProps");
         if (method == null)
            return null;
         return (string[])method.Invoke(obj, null);
      }
   }
}
