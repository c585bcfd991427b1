/*
 * Searches for arithmetic expressions over a set of numbers that evaluate to a target value.
 * Execute enumerates every binary tree shape with one leaf per number and every ordering of the
 * numbers. It also enumerates every assignment of the five binary operators to internal nodes, and
 * of identity or square root to each leaf. Build turns each combination into an expression tree,
 * which is compiled and run, and the text of every match is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace RaldaZa.Framework.Core.Data {

    /// <summary>
    /// 二叉树
    /// </summary>
    public class BinaryTree {

        /// <summary>
        /// 获取所有指定点数的二叉树
        /// </summary>
        private static IEnumerable<Node> GetAll(int size)
        {
            // Size counts internal nodes and null stands for a leaf, so size 0 yields exactly one
            // tree, a bare leaf.
            if (size == 0) return new Node[] { null };

            // Each split puts i internal nodes on the left and the remainder, minus the root, on
            // the right. For size 2 that gives one tree with i=0 and one with i=1, and size 3
            // gives five trees. The query is lazy, so every enumeration rebuilds the nodes.
            return from i in Enumerable.Range(0, size)
                   from left in GetAll(i)
                   from right in GetAll(size - 1 - i)
                   select new Node(left, right);
        }

        /// <summary>
        /// A null child marks a leaf in that position, so only internal nodes are ever allocated.
        /// </summary>
        private class Node {
            public Node Left { get; private set; }

            public Node Right { get; private set; }

            public Node(Node left, Node right)
            {
                Left = left; Right = right;
            }
        }

        private static Expression Build(Node node, double[] numbers, List<Func<Expression, Expression, Expression>> ops, List<Func<Expression, Expression>> sops)
        {
            // Both counters are shared by every call of f. Leaves consume numbers and leaf
            // operators left to right. Internal nodes consume binary operators in preorder,
            // because the delegate index is evaluated before its arguments.
            var iNum = 0;
            var iOprt = 0;
            Func<Node, Expression> f = null;

            // At a leaf, sops[iNum] is read before numbers[iNum++] increments, so leaf k pairs
            // numbers[k] with sops[k]. Example: a root over a leaf and a node of two leaves takes
            // ops[0] at the root, ops[1] below it, and numbers 0, 1, 2 in order.
            f = (n) => n == null
                ? sops[iNum](Expression.Constant(numbers[iNum++]))
                : ops[iOprt++](f(n.Left), f(n.Right));

            return f(node);
        }

        private static IEnumerable<T[]> FullPermute<T>(T[] arr)
        {
            // An array of one element or none yields the input array itself as its only
            // permutation.
            if (arr.Length <= 1) return EnumerableOfOneElement(arr);

            var permutations = new List<T[]>();
            // Each element in turn goes first, followed by every permutation of the others, so
            // [1,2,3] gives six arrays. Repeated values produce repeated arrays, so identical
            // expressions can be reported more than once.
            for (var i = 0; i < arr.Length; i++)
            {
                var rest = new T[arr.Length - 1];
                Array.Copy(arr, 0, rest, 0, i);
                Array.Copy(arr, i + 1, rest, i, arr.Length - i - 1);

                foreach (var perm in FullPermute(rest))
                {
                    var item = new T[arr.Length];
                    item[0] = arr[i];
                    Array.Copy(perm, 0, item, 1, perm.Length);
                    permutations.Add(item);
                }
            }
            return permutations;
        }

        private static IEnumerable<T> EnumerableOfOneElement<T>(T element) { yield return element; }

        /// <summary>
        /// Returns every ordered choice of count binary operators with repetition, 5^count
        /// sequences. Only counts 2 and 3 are handled; any other count yields nothing, which leaves
        /// Execute with no results.
        /// </summary>
        private static IEnumerable<IEnumerable<Func<Expression, Expression, Expression>>> OperatorPermute(List<Func<Expression, Expression, Expression>> operators, int count)
        {
            switch (count)
            {
                case 2:
                    return from operator1 in operators
                           from operator2 in operators
                           select new[] { operator1, operator2 };
                case 3:
                    return from operator1 in operators
                           from operator2 in operators
                           from operator3 in operators
                           select new[] { operator1, operator2, operator3 };
                default:
                    return Enumerable.Empty<IEnumerable<Func<Expression, Expression, Expression>>>();
            }
        }

        /// <summary>
        /// Each leaf gets either the identity or a square root, giving 2^count sequences for counts
        /// 2 to 4; other counts yield an empty sequence.
        /// </summary>
        private static IEnumerable<IEnumerable<Func<Expression, Expression>>> OperatorPermute(int count)
        {
            var ops = new List<Func<Expression, Expression>>();
            ops.Add(left => left);
            //运算符:sqrt()
            ops.Add(left => Sqrt(left));

            switch (count)
            {
                case 2:
                    return from operator1 in ops
                           from operator2 in ops
                           select new[] { operator1, operator2 };
                case 3:
                    return from operator1 in ops
                           from operator2 in ops
                           from operator3 in ops
                           select new[] { operator1, operator2, operator3 };
                case 4:
                    return from operator1 in ops
                           from operator2 in ops
                           from operator3 in ops
                           from operator4 in ops
                           select new[] { operator1, operator2, operator3, operator4 };
                default:
                    return Enumerable.Empty<IEnumerable<Func<Expression, Expression>>>();
            }
        }

        private static Expression Sqrt(Expression left)
        {
            // Math.Sqrt has a single double overload, so GetMethod by name resolves without
            // parameter types.
            return Expression.Call(typeof(Math).GetMethod("Sqrt"), Expression.Convert(left, typeof(double)));
        }

        private static double Cbrt(double value)
        {
            if (value > 0)
            {
                return Math.Pow(value, 1.0 / 3.0);
            }
            else if (value < 0)
            {
                return Math.Pow(-value, 1.0 / 3.0) * -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// A tree with numbers.Length leaves has numbers.Length - 1 internal nodes, which is the
        /// size passed to GetAll. For four numbers the loops try 125 operator choices, 16 leaf
        /// choices, 5 shapes and 24 orderings, 240,000 compiled lambdas in all.
        /// </summary>
        public static string[] Execute(double[] numbers, double result)
        {
            //组合根
            var nodes = GetAll(numbers.Length - 1);

            var operators = new List<Func<Expression, Expression, Expression>>();
            //运算符:+
            operators.Add(Expression.Add);
            //运算符:-
            operators.Add(Expression.Subtract);
            //运算符:*
            operators.Add(Expression.Multiply);
            //运算符:/
            operators.Add(Expression.Divide);
            //运算符:^
            operators.Add(Expression.Power);

            // These sequences are sized to the leaf count and internal node count that Build
            // indexes into.
            var sopss = OperatorPermute(numbers.Length);
            var opss = OperatorPermute(operators, numbers.Length - 1);

            var rs = new List<string>();

            opss.ToList().ForEach(ops => {
                foreach (var sops in sopss) {
                    foreach (var node in nodes) {
                        foreach (var nums in FullPermute(numbers)) {
                            var exp = Build(node, nums, ops.ToList(), sops.ToList());

                            var lambdaExp = Expression.Lambda(exp);
                            var value = lambdaExp.Compile();
                            // Division by zero gives infinity and the square root of a negative
                            // gives NaN. Neither passes the 1e-6 tolerance check, so such
                            // expressions are dropped instead of throwing.
                            if (Math.Abs((double)value.DynamicInvoke() - result) < 1e-6) {
                                // The expression tree's text form is stored, not its value.
                                rs.Add(lambdaExp.ToString());
                            }
                        }
                    }
                }
            });

            return rs.ToArray();
        }
    }

}
