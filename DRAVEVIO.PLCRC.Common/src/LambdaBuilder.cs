/*
 * Turns a collection of filter fields into a compiled predicate over T. Inicialize maps each field
 * to the matching property descriptor of T. CreateLambda then builds one comparison per field
 * through the single- or two-value path, drops fields that yield no expression and joins the rest
 * with And. A filter with no usable fields compiles to a predicate that is always true. The field
 * map is instance state, refilled on every CreateLambda call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace DRAVEVIO.PLCRC.Common
{
    internal class LambdaBuilder<T>
    {
        //name of object that is investigated
        private const string ObjName = "objectName";

        private readonly PropertyDescriptorCollection _properties;

        /// <summary>
        /// Keyed by the filter field itself; a duplicate field makes Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        private readonly Dictionary<FilterField, PropertyDescriptor> _dictionary =
            new Dictionary<FilterField, PropertyDescriptor>();

        public LambdaBuilder()
        {
            _properties = TypeDescriptor.GetProperties(typeof(T));
        }

        public Func<T, bool> CreateLambda(FilterFieldCollection filterCollection)
        {
            Inicialize(filterCollection);
            // parameter of the lambda has to be named
            var parameterExpression = Expression.Parameter(typeof(T), ObjName);

            var myStack = new Stack<Expression>();

            foreach (var filterField in _dictionary)
            {
                Expression expression = null;
                // The property is looked up on T by the field's name; a name with no such property
                // makes Expression.Property throw.
                MemberExpression memberExpression = Expression.Property(parameterExpression, filterField.Key.Name);
                expression = filterField.Key.Value.IsSingle
                                 ? GetSingleValueExpression(memberExpression, filterField.Key, filterField.Value)
                                 : GetMultiValueExpression(memberExpression, filterField.Key, filterField.Value);

                if (expression != null)
                {
                    myStack.Push(expression);
                }
            }

            // Folds the stack pairwise: for a, b, c pushed in that order it builds And(And(c, b),
            // a). Expression.And on booleans evaluates both sides.
            while (myStack.Count > 1)
            {
                myStack.Push(Expression.And(myStack.Pop(), myStack.Pop()));
            }

            // With nothing on the stack, the constant true lets every object pass.
            var expressionLambda = Expression.Lambda<Func<T, bool>>(myStack.Count > 0 ? myStack.Pop() : Expression.Constant(true), parameterExpression);

            return expressionLambda.Compile();
        }

        private Expression GetMultiValueExpression(Expression memberExpression, FilterField filterField, PropertyDescriptor propertyDescriptor)
        {
            object firstValue = filterField.Value[FilterValueIndex.First];
            object secondValue = filterField.Value[FilterValueIndex.Second];
            // Both bounds must be present and of the same value kind; otherwise the field is
            // ignored.
            if (firstValue == null || secondValue == null)
            {
                return null;
            }

            if (TypeUtils.CheckTypeKind(firstValue) != TypeUtils.CheckTypeKind(secondValue))
            {
                return null;
            }

            ValueKind firstType = TypeUtils.CheckTypeKind(firstValue);

            switch (firstType)
            {
                // Only DateTime ranges are built: member > first and member < second, both
                // exclusive, combined by the field's operator, so Range joins them with And.
                case ValueKind.DateTime:
                    var firstConstant = Expression.Constant(firstValue, propertyDescriptor.PropertyType);
                    var secondConstant = Expression.Constant(secondValue, propertyDescriptor.PropertyType);
                    var firstExpression = GetOperationExpression(FilterOperator.Greater, memberExpression, firstConstant);
                    var secondExpression = GetOperationExpression(FilterOperator.Less, memberExpression, secondConstant);
                    return GetOperationExpression(filterField.Operator, firstExpression, secondExpression);
                default:
                    return null;
            }
        }

        private Expression GetSingleValueExpression(Expression memberExpression, FilterField filterField, PropertyDescriptor propertyDescriptor)
        {
            object firstValue = filterField.Value[FilterValueIndex.First];
            if (firstValue == null)
            {
                return null;
            }
            ValueKind type = TypeUtils.CheckTypeKind(firstValue);

            switch (type)
            {
                case ValueKind.Text:
                    // The text constant keeps the value's own type, and a non-text property is
                    // compared through its ToString() result.
                    var firstConstant = Expression.Constant(firstValue, firstValue.GetType());
                    Expression anotherExpression = memberExpression;
                    if (TypeUtils.CheckTypeKind(propertyDescriptor.PropertyType) != ValueKind.Text)
                    {
                        anotherExpression = Expression.Call(memberExpression, "ToString", new Type[] { });
                    }
                    return GetOperationExpression(filterField.Operator, anotherExpression, firstConstant);
                case ValueKind.Numeric:
                case ValueKind.Boolean:
                case ValueKind.DateTime:
                    // Numbers, booleans and dates are typed as the property, so the comparison
                    // applies to the property's type; Expression.Constant throws if the value is
                    // not assignable to it.
                    var secondConstant = Expression.Constant(firstValue, propertyDescriptor.PropertyType);
                    return GetOperationExpression(filterField.Operator, memberExpression, secondConstant);
                default:
                    return null;
            }
        }

        private void Inicialize(IEnumerable<FilterField> filterCollection)
        {
            _dictionary.Clear();
            foreach (var field in filterCollection)
            {
                // Find is called with ignoreCase true.
                _dictionary.Add(field, _properties.Find(field.Name, true));
            }
        }

        /// <summary>
        /// Returns concrete expressionBinary
        /// </summary>
        /// <param name="operator">Indicates type of BinaryExpressionPredicate created</param>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns></returns>
        private Expression GetOperationExpression(FilterOperator @operator, Expression left, Expression right)
        {
            switch (@operator)
            {
                case FilterOperator.Equality:
                    return Expression.Equal(left, right);
                case FilterOperator.Greater:
                    return Expression.GreaterThan(left, right);
                case FilterOperator.GreaterOrEqual:
                    return Expression.GreaterThanOrEqual(left, right);
                case FilterOperator.Inequality:
                    return Expression.NotEqual(left, right);
                case FilterOperator.Less:
                    return Expression.LessThan(left, right);
                case FilterOperator.LessOrEqual:
                    return Expression.LessThanOrEqual(left, right);
                // Calls Regex.IsMatch(input, pattern) with left as the input and right as the
                // pattern.
                case FilterOperator.RegEx:
                    var methodInfo = typeof(Regex).GetMethod("IsMatch", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public,
                                                             null, new[] { typeof(string), typeof(string) }, new[] { new System.Reflection.ParameterModifier(2) });
                    return Expression.Call(methodInfo, left, right);
                case FilterOperator.Like:
                    // Calls StringUtils.WildcardMatch with left, then right, as its two string
                    // arguments.
                    var wildcardMatch = typeof(StringUtils).GetMethod("WildcardMatch", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public,
                                                             null, new[] { typeof(string), typeof(string) }, new[] { new System.Reflection.ParameterModifier(2) });
                    return Expression.Call(wildcardMatch, left, right);
                case FilterOperator.Range:
                    return Expression.And(left, right);
                default:
                    // Any other operator throws NotSupportedException.
                    throw new NotSupportedException("Operator is not suported");
            }
        }
    }
}
