using System.Linq.Expressions;

namespace WinRTFramework.Common
{
    /// <summary>
    /// This class allows us to get the string value of a property
    /// by passing an expression.
    /// </summary>
    public static class PropertyNameResolver
    {
        /// <summary>
        /// This method returns the string value of a property.
        /// </summary>
        public static string GetPropertyName(LambdaExpression propertyExpression)
        {
            // Returns null rather than throwing when the body is not a plain member access, so
            // callers must check the result.
            MemberExpression memberExpression = null;
            switch(propertyExpression.Body.NodeType)
            {
                // A lambda returning a value type as object wraps the member in a Convert node, so
                // the member sits in the operand.
                case ExpressionType.Convert:
                {
                    memberExpression = ((UnaryExpression)propertyExpression.Body).Operand as MemberExpression;
                } break;
                case ExpressionType.MemberAccess:
                {
                    memberExpression = propertyExpression.Body as MemberExpression;
                } break;
                default:
                {
                    return null;
                }
            }

            // A Convert around something other than a member, such as a method call, leaves this
            // null.
            if(memberExpression == null)
            {
                return null;
            }

            return memberExpression.Member.Name;
        }
    }
}
