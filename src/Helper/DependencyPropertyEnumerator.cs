/*
 * Reflection helpers used to clone a template Series: one lists the dependency properties a type
 * exposes, and the others report whether an element holds a binding or a non-default local value
 * for a given property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Chart_Test.Helper
{
    class DependencyPropertyEnumerator
    {
        public static IEnumerable<DependencyProperty> DependencyProperties(Type type)
        {
            // Pairs each public instance property with a public static field named after it plus
            // "Property", e.g. Label with LabelProperty; the group join, DefaultIfEmpty and null
            // filter keep only matched pairs.
            return from prop in type.GetProperties(System.Reflection.BindingFlags.FlattenHierarchy | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public)
                               join item in type.GetFields(System.Reflection.BindingFlags.FlattenHierarchy | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public) on prop.Name + "Property" equals item.Name into propGroup
                               from item in propGroup.DefaultIfEmpty()
                               where item != null
                               select (DependencyProperty)item.GetValue(null);
        }

        public static bool DependencyPropertyHasBinding(FrameworkContentElement obj, DependencyProperty dp, out BindingExpression be)
        {
            be = null;

            if (obj == null) return false;

            be = obj.GetBindingExpression(dp);
            if (be != null)
                return true;

            return false;
        }

        public static bool DependencyPropertyHasValue(FrameworkContentElement obj, DependencyProperty dp, out object value)
        {
            value = null;

            if (obj == null) return false;

            object o = obj.ReadLocalValue(dp);

            // The default comes from the metadata registered for Series; a local null counts only
            // when that default is non-null, and any other local value that equals the default by
            // Equals returns false.
            object defaultValue = dp.GetMetadata(typeof(Infragistics.Windows.Chart.Series)).DefaultValue;

            if (o != DependencyProperty.UnsetValue)
            {
                if (o == null && defaultValue != null)
                {
                    value = o;
                    return true;
                }
                else if (o != null && !o.Equals(defaultValue))
                {
                    value = o;
                    return true;
                }
            }

            return false;
        }
    }
}
