using System;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Security.Permissions;


namespace nsoftware.InSP
{
   /// <summary>
   /// A TypeConverter that converts objects to InstanceDescriptors so that they can be
   /// created at design-time via code (CodeDom).
   /// </summary>
   /// <remarks>
   /// Known Limitations:
   /// Types without a public constructor matching their descriptive properties aren't supported.
   /// </remarks>
   [HostProtection(SharedState = true)]
   public class ObjectInstanceConverter : ExpandableObjectConverter
   {
      public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
         if (destinationType == typeof(InstanceDescriptor)) {
            // Tell the Design runtime that we support the ability to convert to InstanceDescriptor.
            return true;
         }
         return base.CanConvertTo(context, destinationType);
      }

      public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
   if (destinationType == typeof(string) && value == null)  {
       return "(none)";
   }
         if (destinationType == typeof(InstanceDescriptor)) {
      string[] properties = ReflectionUtil.GetDescriptiveProps(value);
            if (properties != null) {
               // Get the properties and their values.
               object[] arguments = new object[properties.Length];
               Type[] types = null;
               if (properties.Length == 0) {
                  types = Type.EmptyTypes;
               } else {
                  types = new Type[properties.Length];
                  PropertyDescriptorCollection propertyCollection = TypeDescriptor.GetProperties(value);
                  for (int i = 0; i < properties.Length; i++) {
                     arguments[i] = propertyCollection[properties[i]].GetValue(value);
                     types[i] = arguments[i] != null ? arguments[i].GetType() : propertyCollection[properties[i]].PropertyType;
         if (types[i] == typeof(byte[])) {
             types[i] = typeof(string);
         }
                  }
               }
               // Create an instance descriptor based on the implementing type's
               // constructor and the values of the properties desribed in the
               // constructor.
               ConstructorInfo constructor = value.GetType().GetConstructor(types);
               InstanceDescriptor descriptor = new InstanceDescriptor(constructor, arguments, true);

               // Return the newly created InstanceDescriptor.
               return descriptor;
            }
         }
         return base.ConvertTo(context, culture, value, destinationType);
      }
   }
}
