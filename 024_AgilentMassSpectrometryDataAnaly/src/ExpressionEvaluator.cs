/*
 * Parses a boolean expression of names, '&', '|' and parentheses into postfix order with a
 * shunting-yard pass, then evaluates that list against a dictionary of values. Tokenize splits the
 * text, Postfix checks that operands and operators alternate and orders them by precedence, and
 * Evaluate walks the result with a value stack. Postfix must run first, and its list can be
 * evaluated many times with different variables. A null or empty expression gives an empty list,
 * which Evaluate counts as true.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Evaluates boolean key expressions such as "QualApp & !Compliant | (BioConfirmApp & CyvaVikApp)":
    /// operands are names (a leading '!' belongs to the name), '&' binds tighter than '|', and parentheses
    /// group. The expression is first turned into postfix order, then evaluated with the operands' values.
    /// </summary>
    public class ExpressionEvaluator
    {
        /// <summary>
        /// One operand or operator of a postfix expression. An operand has its name as Value; an operator has
        /// no Value (null) and its symbol as Operator.
        /// </summary>
        public class AtomicExpression
        {
            public AtomicExpression(string value, bool isOperator)
            {
                if (isOperator)
                    Operator = value;
                else
                    Value = value;
            }

            public string Value { get; private set; }

            public string Operator { get; private set; }

            public bool IsOperator
            {
                get { return Operator != null; }
            }

            public override string ToString()
            {
                return Value ?? Operator;
            }
        }

        private const string And = "&";
        private const string Or = "|";

        /// <summary>The expression in postfix order; throws ArgumentException when it is not well formed.</summary>
        public List<AtomicExpression> Postfix(string expression)
        {
            List<AtomicExpression> output = new List<AtomicExpression>();
            Stack<string> operators = new Stack<string>();
            // This enforces alternation: it is true at the start, after '(' and after an operator,
            // and false after a name or ')'. Two names in a row such as "A B", or an operator
            // where an operand belongs such as "& A", throws.
            bool expectOperand = true;
            foreach (string token in Tokenize(expression ?? string.Empty))
            {
                if (token == "(")
                {
                    if (!expectOperand)
                        throw Malformed(expression);
                    operators.Push(token);
                }
                else if (token == ")")
                {
                    if (expectOperand)
                        throw Malformed(expression);
                    // Pops operators back to the matching '(' so the group's operators come out
                    // before anything outside it; running out of stack means the ')' has no
                    // opening partner.
                    while (operators.Count > 0 && operators.Peek() != "(")
                        output.Add(new AtomicExpression(operators.Pop(), true));
                    if (operators.Count == 0)
                        throw Malformed(expression);
                    operators.Pop();
                }
                else if (token == And || token == Or)
                {
                    if (expectOperand)
                        throw Malformed(expression);
                    // Because >= also pops equal precedence, operators are left-associative. "A &
                    // B | C" gives A B & C |, while "A | B & C" keeps '|' on the stack and gives A
                    // B C & |.
                    while (operators.Count > 0 && operators.Peek() != "(" && Precedence(operators.Peek()) >= Precedence(token))
                        output.Add(new AtomicExpression(operators.Pop(), true));
                    operators.Push(token);
                    expectOperand = true;
                }
                else
                {
                    if (!expectOperand)
                        throw Malformed(expression);
                    output.Add(new AtomicExpression(token, false));
                    expectOperand = false;
                }
            }
            // A trailing operator such as "A &", or a lone "(", throws here, while a wholly empty
            // expression passes and yields an empty list.
            if (expectOperand && output.Count + operators.Count > 0)
                throw Malformed(expression);
            while (operators.Count > 0)
            {
                string op = operators.Pop();
                // Any '(' still on the stack at the end has no closing ')'.
                if (op == "(")
                    throw Malformed(expression);
                output.Add(new AtomicExpression(op, true));
            }
            return output;
        }

        /// <summary>
        /// The value of a postfix expression. Operands take their values from the variables (converted to
        /// bool); an operand without a variable counts as false.
        /// </summary>
        public object Evaluate(List<AtomicExpression> postfix, Dictionary<string, object> variables)
        {
            Stack<bool> values = new Stack<bool>();
            foreach (AtomicExpression atom in postfix)
            {
                if (!atom.IsOperator)
                {
                    object value;
                    // The name is looked up exactly as written, so "!Compliant" is its own key and
                    // no negation is applied. A missing key or a null dictionary gives false.
                    values.Push(variables != null && variables.TryGetValue(atom.Value, out value) && Convert.ToBoolean(value, CultureInfo.InvariantCulture));
                    continue;
                }
                // Each operator needs two values; right is popped first because it was pushed
                // last.
                if (values.Count < 2)
                    throw new ArgumentException("Malformed postfix expression.");
                bool right = values.Pop();
                bool left = values.Pop();
                // Any operator other than '&' is evaluated as '|'.
                values.Push(atom.Operator == And ? left && right : left || right);
            }
            if (values.Count > 1)
                throw new ArgumentException("Malformed postfix expression.");
            // More than one leftover value means operands with no operator between them; an empty
            // postfix list evaluates to true.
            return values.Count == 1 ? values.Pop() : true;
        }

        private static int Precedence(string op)
        {
            // '&' ranks above '|', and anything else gets the lower rank.
            return op == And ? 2 : 1;
        }

        private static IEnumerable<string> Tokenize(string expression)
        {
            StringBuilder name = new StringBuilder();
            foreach (char c in expression)
            {
                // Whitespace ends a name and is dropped, while '&', '|', '(' and ')' end a name
                // and become one-character tokens. "(A&B)" yields (, A, &, B, ), and "A&&B" yields
                // two '&' tokens that Postfix rejects.
                bool separator = char.IsWhiteSpace(c) || c == '&' || c == '|' || c == '(' || c == ')';
                if (!separator)
                {
                    name.Append(c);
                    continue;
                }
                if (name.Length > 0)
                {
                    yield return name.ToString();
                    name.Length = 0;
                }
                if (!char.IsWhiteSpace(c))
                    yield return c.ToString();
            }
            // Flushes a name that runs to the end of the text.
            if (name.Length > 0)
                yield return name.ToString();
        }

        private static ArgumentException Malformed(string expression)
        {
            return new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The expression '{0}' is not well formed.", expression));
        }
    }
}
