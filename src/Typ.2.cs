/*
 * Supplies the structural comparison and equality for the Typ union, whose cases by Tag are 0
 * Mono, 1 Poly, 2 Field, 3 Record and anything else Var. Both operations check the case tag first,
 * then read the payload of the matching case, recursing into Typ for a Poly parameter. The nested
 * helper does the same-case comparison, so CompareTo only has to settle the cross-case order.
 */
using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Trulla.Core
{
    /// <summary>
    /// The rest of Typ: the structural comparison with a given comparer and structural equality.
    /// </summary>
    public abstract partial class Typ
    {
        public int CompareTo(object obj, IComparer comp)
        {
            Typ other = (Typ)obj;
            if (other == null)
            {
                return 1;
            }
            // Different cases order by their tag difference, so neither payload is read.
            if (_tag != other._tag)
            {
                return _tag - other._tag;
            }
            return TypComparison.CompareCases(this, other, comp);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            Typ other = obj as Typ;
            // The as cast turns a non-Typ argument into null, so it and a different case both
            // return false before any cast.
            if (other == null || _tag != other._tag)
            {
                return false;
            }
            switch (Tag)
            {
                case 0:
                    return string.Equals(((Mono)this).item, ((Mono)other).item);
                case 1:
                    // A Poly matches only when both the name and, recursively, the type parameter
                    // match; the comparer is passed down to the parameter.
                    return string.Equals(((Poly)this)._name, ((Poly)other)._name)
                        && ((Poly)this)._typParam.Equals((object)((Poly)other)._typParam, comp);
                case 2:
                    return ((Field)this).item.Equals((object)((Field)other).item, comp);
                case 3:
                    return ((Record)this).item.Equals((object)((Record)other).item, comp);
                default:
                    return ((Var)this).item.Equals((object)((Var)other).item, comp);
            }
        }

        public bool Equals(Typ obj)
        {
            if (obj == null || _tag != obj._tag)
            {
                return false;
            }
            switch (Tag)
            {
                case 0:
                    return string.Equals(((Mono)this).item, ((Mono)obj).item);
                case 1:
                    return string.Equals(((Poly)this)._name, ((Poly)obj)._name)
                        && ((Poly)this)._typParam.Equals(((Poly)obj)._typParam);
                case 2:
                    return ((Field)this).item.Equals(((Field)obj).item);
                case 3:
                    return ((Record)this).item.Equals(((Record)obj).item);
                default:
                    return ((Var)this).item.Equals(((Var)obj).item);
            }
        }

        /// <summary>
        /// Orders two values of the same case by payload, in field order, with the comparer given.
        /// </summary>
        internal static class TypComparison
        {
            internal static int CompareCases(Typ left, Typ right, IComparer comp)
            {
                switch (left.Tag)
                {
                    case 0:
                        // Mono names compare ordinally, so "bool" sorts before "string".
                        return string.CompareOrdinal(((Mono)left).item, ((Mono)right).item);
                    case 1:
                    {
                        // Poly orders by name first; the type parameter decides only when names
                        // tie, recursing with the same comparer.
                        int result = string.CompareOrdinal(((Poly)left)._name, ((Poly)right)._name);
                        if (result != 0)
                        {
                            return result;
                        }
                        return ((Poly)left)._typParam.CompareTo((object)((Poly)right)._typParam, comp);
                    }
                    case 2:
                        return ((Field)left).item.CompareTo((object)((Field)right).item, comp);
                    case 3:
                        return ((Record)left).item.CompareTo((object)((Record)right).item, comp);
                    default:
                        // Tags outside 0 to 3 land here and are cast to Var.
                        return ((Var)left).item.CompareTo((object)((Var)right).item, comp);
                }
            }
        }
    }
}
