using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;
using System.CodeDom;

namespace nsoftware.InSP
{
   /// <summary>
   /// A CodeDomSerializer that serializes objects exposing a GetShouldSerialize method
   /// via a call to the type's public constructor.
   /// </summary>
   /// <remarks>
   /// Known Limitations:
   /// Has to call the implementing type's constructor with simple types that are
   /// defined on another simple public property (e.g. int, string).
   /// </remarks>
   public class ObjectInstanceSerializer : CodeDomSerializer
   {
      public override object Serialize(IDesignerSerializationManager manager, object value) {
         CodeStatementCollection statements = new CodeStatementCollection();

         if( value != null ) {
            bool shouldSerializeObjAndProps = ReflectionUtil.GetShouldSerialize(value);
            if( shouldSerializeObjAndProps ) {
               TypeConverter converter = TypeDescriptor.GetConverter(value);
               // Test to see if this object has the ability to convert itself to an instance descriptor
               if (converter.CanConvertTo(typeof(InstanceDescriptor) )   ) {
                  InstanceDescriptor descriptor = converter.ConvertTo(value, typeof(InstanceDescriptor)) as InstanceDescriptor;
                  if( descriptor != null && descriptor.MemberInfo != null) {
                     // Push a new ExpressionContext onto the IDesignerSerializtionMananger stack that represents
                     // the assignment we're performing.  Removes the need for us to render out the component's name, and needing
                     // to update that every time the name changes.
                     ExpressionContext context = manager.Context[typeof(ExpressionContext)] as ExpressionContext;
                     manager.Context.Push(new ExpressionContext(context.Expression, context.ExpressionType, context.Owner, null));
                     // Set the object creation statement now.
                     // Serialize the new instance
                     bool success;
                     CodeExpression expression = SerializeCreationExpression(manager, value, out success);
                     //remove the context we set above
                     manager.Context.Pop();

                     // Get the name of the object instance we are trying to serialize
                     string objectName = manager.GetName(value);
                     // If we don't have a name, then make one up.
                     if( objectName == null ) {
                        objectName = this.GetUniqueName(manager, value);
                     }
                     // Create a variable declaration of the right type.
                     //
                     CodeVariableDeclarationStatement variable = new CodeVariableDeclarationStatement(value.GetType(), objectName, expression);
                     CodeVariableReferenceExpression varRef = new CodeVariableReferenceExpression(objectName);

                     // this code assigns the <variable> to the target expression
                     // So when the CodeDomStatements are pretty printed
                     // we expect to see
                     // <Type> <objectName> = new <Type>(...);
                     // <target> = <objectName>;
                     // Perform the property assignment.
                     CodeAssignStatement statement = new CodeAssignStatement(context.Expression, varRef);
                     statements.Add(variable);
                     statements.Add(statement);
                     return statements;
                  }
               }
            }
            return base.Serialize(manager, value);
         }
         return statements;
      }
   }
}
