/*
 * Sorts objects by a list of property names read through reflection. Properties are compared in
 * list order, and the first non-zero result decides, negated when that position's Descending flag
 * is set.
 */
using System;
using System.Collections;

namespace Zalnoro.Rps2
{
    #region Simple Interface
    [Serializable]
    public class ObjectComparer : IComparer
    {
        protected string[] Fields;
        protected bool[] Descending;

        #region IComparer Members

        /// <summary>
        /// Each property is looked up on the object's own runtime type. A missing name gives a null
        /// PropertyInfo and an exception. A null x value equals a null y value and sorts before a
        /// non-null one. For example, with Fields {"Name","Size"} and Descending {false,true},
        /// equal names and sizes 10 vs 20 give CompareTo -1, which is returned as 1, so larger
        /// sizes sort first.
        /// </summary>
        public int Compare(object x, object y)
        {
            Type type = x.GetType();
            Type type2 = y.GetType();
            for (int i = 0; i < Fields.Length; i++)
            {
                System.Reflection.PropertyInfo property = type.GetProperty(Fields[i]);
                System.Reflection.PropertyInfo property2 = type2.GetProperty(Fields[i]);

                IComparable xval = (IComparable)property.GetValue(x, null);
                object yval = property2.GetValue(y, null);

                int retval = xval == null ? (yval == null ? 0 : -1) : xval.CompareTo(yval);
                if (retval != 0)
                {
                    if (Descending[i])
                        return -retval;
                    else
                        return retval;
                }

            }
            return 0;
        }

        #endregion

        /// <summary>
        /// A new bool array is all false, so every field sorts ascending.
        /// </summary>
        public ObjectComparer(params string[] fields) :
            this(fields, new bool[fields.Length]) { }

        /// <summary>
        /// Descending must have an entry for each position in Fields that Compare reaches.
        /// </summary>
        public ObjectComparer(string[] fields, bool[] descending)
        {
            Fields = fields;
            Descending = descending;
        }
    }
    #endregion
}
