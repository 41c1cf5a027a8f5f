/*
 * Recursive-descent parser that evaluates command-processor expressions and input lines while it
 * parses them, building OBJ_BASECLASS values instead of a syntax tree. Each nt_ method handles one
 * grammar level, reads tokens from the inherited Lex state, and leaves its value in m_CPObjResult;
 * the calling level copies that value before it parses its next operand. Unary and binary
 * operators are dispatched through the processor's operator tables, and calls and indexing through
 * its function table, all reached via m_CPClient.CP. Each object created along the way is appended
 * to m_tempObjList, which the public Analyze entry points clear first unless command/macro
 * parameter parsing is on.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Agilent.MassSpectrometry.MSDChem
{
    public class Parse : Lex
    {
        /// <summary>
        /// While true, the Analyze entry points skip ResetTempObjList, so temporaries from
        /// successive parses pile up until SetCmdMacParamParsing(false) clears them.
        /// </summary>
        protected bool m_fCmdMacParamParsing = false; //changes parsing for parameters of commands and macros

        /// <summary>
        /// Counts the temporaries added since the last ResetTempObjList. As a UInt16 it wraps to 0
        /// after 65535 additions in an unchecked context.
        /// </summary>
        protected UInt16 m_usTempIndex = 0;  // real type "TEMPINDEX" not available in C#
        /// <summary>
        /// Gives access to the command processor (CP), whose function, operator and symbol tables
        /// each evaluation step uses.
        /// </summary>
        protected CCpClient m_CPClient;

        // The result set by the last parsed production.
        protected OBJ_BASECLASS m_CPObjResult;

        protected short m_err; //stores parse error

        /// <summary>
        /// Holds each object that a parsing step creates, in creation order. Plain variable lookups
        /// and the duplicate stored by a plain assignment are not added.
        /// </summary>
        protected List<OBJ_BASECLASS> m_tempObjList;

        // Operation codes in the unary operator table.
        private const short UNOP_NEGATE = 0;
        private const short UNOP_NOT = 1;

        // The grammar's token names for the Lex token ids (the binary operator codes index the
        // processor's operator table). ':' is the range operator.
        protected const short CP_PLUS = TOK_PLUS, CP_MINUS = TOK_MINUS, CP_MULT = TOK_MULT, CP_DIV = TOK_DIV;
        protected const short CP_LSTHAN = TOK_LESS, CP_GRTHAN = TOK_GREATER, CP_LTEQUAL = TOK_LESSEQ, CP_GTEQUAL = TOK_GREATEREQ;
        protected const short CP_NOTEQ = TOK_NOTEQ, CP_EQUAL = TOK_EQUAL, CP_LAND = TOK_AND, CP_LOR = TOK_OR, CP_EQASGN = TOK_COLON;
        protected const short CP_NOT = TOK_NOT, CP_LPAREN = TOK_LPAREN, CP_RPAREN = TOK_RPAREN, CP_LSQBRKT = TOK_LSQBRACK;
        protected const short CP_RSQBRKT = TOK_RSQBRACK, CP_COMMA = TOK_COMMA, CP_VAR = TOK_IDENT, CP_NUM_VAL = TOK_NUMERAL;
        protected const short CP_STR_VAL = TOK_STRING, CP_NL = TOK_EOI;

        /// <summary>
        /// Starts with no result and an empty temporary list. The input text is supplied later
        /// through SetInputLine, which the string-taking Analyze methods call.
        /// </summary>
        public Parse(CCpClient cpClient)
        {
            m_CPObjResult = null;
            m_err = 0;

            m_fCmdMacParamParsing = false;

            m_CPClient = cpClient;

            m_tempObjList = new List<OBJ_BASECLASS>();
        }

        //****************************************************************/
        // ArgumentList -> Argument
        //            | Argument ',' ArgumentList
        //
        protected void nt_ArgumentList(out OBJ_BASECLASS[] objBaseClassResult)
        {
            short count = 0;
            OBJ_BASECLASS rslt;
            List<OBJ_BASECLASS> objectList = new List<OBJ_BASECLASS>(); //instead of alist

            // Reads the first token of the first argument; the caller has already consumed the
            // opening parenthesis or bracket.
            GetToken();

            // The loop always parses at least one argument, left to right, so "(a, b+1)" yields
            // the list [a, result of b+1].
            while (true)
            {
                nt_Argument();
                rslt = m_CPObjResult;

                objectList.Add(rslt);
                count++;

                GetToken();
                // The first token that is not a comma ends the list and stays unconsumed, so the
                // caller can check it for its closing ')' or ']'.
                if (CurrTokenType() != CP_COMMA)
                {	// either comma or return parsing an rval()
                    break;
                }
                Advance();
            }

            if (objectList.Count == 0)
                objBaseClassResult = null;
            else
            {
                // Copies the arguments in parse order, which is the order the function handlers
                // receive them.
                objBaseClassResult = new OBJ_BASECLASS[objectList.Count];
                for (int idx = 0; idx < objectList.Count; idx++)
                {
                    objBaseClassResult[idx] = objectList[idx];
                }
            }
        }

        //****************************************************************/
        // Argument -> Expression
        //
        protected void nt_Argument()
        {
            // Each argument is a full expression, so '|', '&', '!' and comparisons are allowed
            // inside call and index lists.
            nt_Expression();
        }

        //****************************************************************/
        // Expression -> LogicalAndExpr
        //
        protected void nt_Expression()
        {
            // Precedence from loosest to tightest: '|' here, then '&', a leading '!', comparisons,
            // ':', '+' and '-', '*' and '/', a unary sign, and finally parentheses, literals,
            // variables, calls and indexing.
            OBJ_BASECLASS tempExpr1;
            OBJ_BASECLASS tempExpr2;

            /* Parse LHS logical-and-expression. */
            nt_LogicalAndExpr();
            tempExpr1 = m_CPObjResult;

            GetToken();
            /* Keep parsing while '|' is seen (left-associative). */
            while ((CurrTokenType() == CP_LOR))
            {
                Advance();

                /* Parse RHS logical-and-expression (the LHS is kept in tempExpr1). */
                nt_LogicalAndExpr();
                tempExpr2 = m_CPObjResult;

                /* Emit the logical or operator. */
                obj_BinOp(CP_LOR, tempExpr1, tempExpr2, out m_CPObjResult);
                // The combined value is recorded as a temporary and then becomes the left operand
                // for the next '|', so three operands give (a | b) | c.
                AddToTempObjList(m_CPObjResult);
                tempExpr1 = m_CPObjResult;

            }
            /* Return with the result of the last or-expression. */
            m_CPObjResult = tempExpr1;
        }

        //****************************************************************/
        // LogicalAndExpr -> LogicalNotExpr
        //
        protected void nt_LogicalAndExpr()
        {
            OBJ_BASECLASS tempExpr1;
            OBJ_BASECLASS tempExpr2;

            /* Parse LHS logical-not-expression. */
            nt_LogicalNotExpr();
            // The '&' level sits inside '|', so "a | b & c" parses as a | (b & c).
            tempExpr1 = m_CPObjResult;

            GetToken();
            /* Keep parsing while '&' is seen (left-associative). */
            while ((CurrTokenType() == CP_LAND))
            {
                Advance();

                /* Parse RHS logical-not-expression (the LHS is kept in tempExpr1). */
                nt_LogicalNotExpr();
                tempExpr2 = m_CPObjResult;

                /* Emit the logical and operator. */
                obj_BinOp(CP_LAND, tempExpr1, tempExpr2, out m_CPObjResult);
                AddToTempObjList();
                tempExpr1 = m_CPObjResult;
            }
            /* Return with the result of the last and-expression. */
            m_CPObjResult = tempExpr1;
        }

        //****************************************************************/
        // LogicalNotExpr -> '!' RelationalExpr | RelationalExpr
        //
        protected void nt_LogicalNotExpr()
        {
            OBJ_BASECLASS relExpr;

            GetToken();
            // At most one '!' is taken, and it covers a whole relational expression: "!a = b" is
            // !(a = b), while "!a & b" is (!a) & b because '&' is handled a level up.
            if (CurrTokenType() == CP_NOT)
            {
                Advance();

                /* Parse relational-expression. */
                nt_RelationalExpr();
                relExpr = m_CPObjResult;

                /* Emit the unary NOT operator. */
                obj_UnOp(UNOP_NOT, relExpr, out m_CPObjResult);
                AddToTempObjList();
            }
            else
            {
                /* Parse relational-expression. */
                nt_RelationalExpr();
            }
        }

        //****************************************************************/
        // RelationalExpr -> Expr
        //
        protected void nt_RelationalExpr()
        {
            OBJ_BASECLASS tempExpr1;
            OBJ_BASECLASS tempExpr2;
            short opToEmit;

            /* Parse LHS expression. */
            nt_VExpr();
            tempExpr1 = m_CPObjResult;

            // '=' is a comparison at this level. Only nt_InputLine treats it as assignment, and
            // only right after a leading variable name.
            GetToken();
            /* Keep parsing while the comparison operator is seen (left-associative). */
            while ((CurrTokenType() == CP_EQUAL) ||
                    (CurrTokenType() == CP_LTEQUAL) ||
                    (CurrTokenType() == CP_GTEQUAL) ||
                    (CurrTokenType() == CP_LSTHAN) ||
                    (CurrTokenType() == CP_GRTHAN) ||
                    (CurrTokenType() == CP_NOTEQ))
            {
                // The operator token is saved before Advance so that the matching row of the
                // binary table is used. Comparisons chain left to right, so "a < b = c" compares
                // (a < b) with c.
                opToEmit = CurrTokenType();
                Advance();

                /* Parse RHS expression (the LHS is kept in tempExpr1). */
                nt_VExpr();
                tempExpr2 = m_CPObjResult;

                /* Emit the comparison operator that was seen. */
                obj_BinOp(opToEmit, tempExpr1, tempExpr2, out m_CPObjResult);
                AddToTempObjList();
                tempExpr1 = m_CPObjResult;

                GetToken();
            }

            /* Return with the result of the last relational-expression. */
            m_CPObjResult = tempExpr1;
        }

        //****************************************************************/
        // VExpr -> Expr
        //
        // Returns an int or double
        // does arithmetic operations
        //
        protected void nt_VExpr()
        {
            OBJ_BASECLASS tempExpr1;
            OBJ_BASECLASS tempExpr2;

            /* Parse LHS arithmetic-expression. */
            nt_Expr();
            tempExpr1 = m_CPObjResult;

            GetToken();
            // Only one ':' is handled. In "a:b:c" parsing stops before the second ':', which
            // remains the current token, because no enclosing level accepts it.
            if (CurrTokenType() == CP_EQASGN)
            {
                Advance();

                /* Parse RHS arithmetic-expression. */
                nt_Expr();
                tempExpr2 = m_CPObjResult;

                /* Emit the equal-assign operator. */
                obj_BinOp(CP_EQASGN, tempExpr1, tempExpr2, out m_CPObjResult);
                AddToTempObjList();
            }
            else
            {
                m_CPObjResult = tempExpr1;
            }
        }

        //****************************************************************/
        // Expr -> Term
        //
        // Returns an int or double
        // does arithmetic operations
        //
        protected void nt_Expr()
        {
            OBJ_BASECLASS tempExpr1;
            OBJ_BASECLASS tempExpr2;
            short opToEmit;

            /* Parse LHS term. */
            nt_Term();
            tempExpr1 = m_CPObjResult;

            GetToken();
            /* Keep parsing while '-' or '+' is seen (left-associative). */
            while ((CurrTokenType() == CP_PLUS) || (CurrTokenType() == CP_MINUS))
            {
                // The saved token picks the binary table row, so "1 - 2 + 3" is evaluated as (1 -
                // 2) + 3.
                opToEmit = CurrTokenType();
                Advance();

                /* Parse RHS term (the LHS is kept in tempExpr1). */
                nt_Term();
                tempExpr2 = m_CPObjResult;

                /* Depending on the operator that we've seen emit either an addition (ADD)
                   or subtraction (SUB) operator. */

                obj_BinOp(opToEmit, tempExpr1, tempExpr2, out m_CPObjResult);
                AddToTempObjList();
                tempExpr1 = m_CPObjResult;
                GetToken();
            }

            /* Return with the result of the last expression. */
            m_CPObjResult = tempExpr1;
        }

        //****************************************************************/
        // Term -> Factor
        //
        // Returns an int or double
        // does arithmetic operations
        //
        protected void nt_Term()
        {

            OBJ_BASECLASS tempExpr1;
            OBJ_BASECLASS tempExpr2;
            short opToEmit;

            /* Parse LHS factor. */
            nt_Factor();
            tempExpr1 = m_CPObjResult;

            GetToken();
            /* Keep parsing while '*' or '/' is seen (left-associative). */
            while ((CurrTokenType() == CP_MULT) || (CurrTokenType() == CP_DIV))
            {
                // "8 / 2 * 3" is evaluated as (8 / 2) * 3. A following '+' or '-' ends this loop,
                // and nt_Expr handles it.
                opToEmit = CurrTokenType();
                Advance();

                /* Parse RHS factor (the LHS is kept in tempExpr1). */
                nt_Factor();
                tempExpr2 = m_CPObjResult;

                /* Depending on the operator that we've seen emit either a multiplication
                   (MULT) or division (DIV) operator. */

                obj_BinOp(opToEmit, tempExpr1, tempExpr2, out m_CPObjResult);
                AddToTempObjList();
                tempExpr1 = m_CPObjResult;
                GetToken();
            }

            /* Return with the result of the last term. */
            m_CPObjResult = tempExpr1;
        }

        //****************************************************************/
        // Element -> ( Expr ) | Variable
        //
        // Returns an int or double
        //
        protected void nt_Element()
        {
            // Chooses by the current token: a parenthesised group, a string literal, a numeral, or
            // otherwise nt_Variable for a name, call or index.
            GetToken();

            /* Parse parenthesized expression. */
            if (CurrTokenType() == CP_LPAREN)
            {
                // A parenthesised group restarts at nt_Expression, so it may hold '|', '&', '!'
                // and comparisons, not only arithmetic.
                Advance();

                /* Recurse. */
                nt_Expression();

                GetToken();
                // The ')' must be the current token when the inner expression returns; anything
                // else, such as end of input, raises ERR_CP_RPAREN_EXPECTED.
                if (CurrTokenType() != CP_RPAREN)
                {
                    throw new CommandProcessorException("ERR_CP_RPAREN_EXPECTED", VelriLix.Properties.Resources.ERR_CP_RPAREN_EXPECTED);
                }
                Advance();
            }
            else if (CurrTokenType() == CP_STR_VAL)
            {
                // The literal's text is read before Advance moves past the token.
                string str = CurrTokStringValue();
                Advance();
                OBJ_STRING objString; ;
                // The literal becomes a new OBJ_STRING, which is made the result and recorded as a
                // temporary.
                OBJ_STRING.OBJOP_CREATE(str, out objString);
                m_CPObjResult = objString;
                AddToTempObjList();
                //temp str object.
            }
            else if (CurrTokenType() == CP_NUM_VAL)
            {
                Advance();
                AddTempScalar();
            }
            else
            {
                // Didn't find LPAREN, so assume it's a variable.
                nt_Variable();
                return;
            }
        }

        //****************************************************************/
        // Factor -> CP_NUMB
        //
        // Returns an int or double
        //
        //		[0/1]		value	factor
        //		- or +		...		fact
        // CP_VAR	..		var		string factor
        //
        protected void nt_Factor()
        {
            OBJ_BASECLASS tempResult;

            short seenNegSign;

            GetToken();
            // The token is kept so that after nt_Element it is known whether a '-' was seen. Only
            // one sign is taken, so in "--3" the second '-' reaches nt_Variable and raises
            // ERR_CP_VARNAME_EXPECTED.
            seenNegSign = CurrTokenType();
            if ((seenNegSign == CP_MINUS) || (seenNegSign == CP_PLUS))
            {
                Advance();
            }
            nt_Element();
            tempResult = m_CPObjResult;
            // Only '-' produces an operation (UNOP_NEGATE); a leading '+' is consumed and leaves
            // the value unchanged. Because nt_Term calls this for each operand, "-x * 2" is (-x) *
            // 2.
            if (seenNegSign == CP_MINUS)
            {
                obj_UnOp(UNOP_NEGATE, tempResult, out m_CPObjResult);
                AddToTempObjList();
                tempResult = m_CPObjResult;
            }
            m_CPObjResult = tempResult;
        }

        //****************************************************************/
        // Variable -> CP_VAR
        //
        // Returns an int or double
        //
        protected void nt_Variable()
        {
            string fname;

            // arguments passed to a function call or an array reference
            OBJ_BASECLASS[] selectorArgs = new OBJ_BASECLASS[0];

            // An identifier is required. What follows it decides whether the name is a function
            // call, an indexed object or a plain symbol.
            GetToken();
            if (CurrTokenType() != CP_VAR)
            {
                throw new CommandProcessorException("ERR_CP_VARNAME_EXPECTED", VelriLix.Properties.Resources.ERR_CP_VARNAME_EXPECTED);
            }
            fname = CurrTokStringValue();
            //name
            Advance();

            GetToken();
            if (CurrTokenType() == CP_LPAREN)
            {
                Advance();

                GetToken();
                // An empty "()" calls the function with the zero-length selectorArgs array, not
                // with null.
                if (CurrTokenType() == CP_RPAREN)
                {
                    Advance();
                    // The call result becomes the current value and is recorded as a temporary.
                    FunCall(fname, selectorArgs, out m_CPObjResult);
                    AddToTempObjList();
                }
                else
                {
                    // nt_ArgumentList stops at the first token that is not a comma, and here that
                    // token must be ')'.
                    nt_ArgumentList(out selectorArgs); //( ... )  **( expression list)

                    GetToken();
                    if (CurrTokenType() == CP_RPAREN)
                    {
                        Advance();
                        FunCall(fname, selectorArgs, out m_CPObjResult);
                        AddToTempObjList();
                    }
                    else
                    {
                        throw new CommandProcessorException("ERR_CP_RPAREN_EXPECTED", VelriLix.Properties.Resources.ERR_CP_RPAREN_EXPECTED);
                    }
                }
            }
            else if (CurrTokenType() == CP_LSQBRKT)
            {
                Advance();
                GetToken();
                // Empty brackets such as "a[]" are rejected before any index is parsed.
                if (CurrTokenType() == CP_RSQBRKT)
                {
                    throw new CommandProcessorException("ERR_CP_INVALID_ARRAY_REF", VelriLix.Properties.Resources.ERR_CP_INVALID_ARRAY_REF);
                }
                else
                {
                    OBJ_BASECLASS[] argArray;
                    nt_ArgumentList(out argArray); //[ ... ]  **[ expression list]
                    // For "a[1,2]" the two parsed indices become selectorArgs [slot for a, 1, 2].
                    // SubReference fills index 0 by looking up a, so an undefined name is found
                    // only after the indices have been evaluated.
                    selectorArgs = new OBJ_BASECLASS[argArray.Length + 1];

                    //copy shifted by one, slot 0 is left for the referenced object
                    for (int xIdx = 0; xIdx < argArray.Length; xIdx++)
                    {
                        selectorArgs[xIdx + 1] = argArray[xIdx];
                    }
                    GetToken();
                    if (CurrTokenType() == CP_RSQBRKT)
                    {
                        Advance();
                        SubReference(fname, selectorArgs, out m_CPObjResult);
                        AddToTempObjList();
                    }
                    else
                    {
                        throw new CommandProcessorException("ERR_CP_RSQBRACK_EXPECTED", VelriLix.Properties.Resources.ERR_CP_RSQBRACK_EXPECTED);
                    }
                }
            }
            else
            {
                // plain variable reference
                if (!m_CPClient.CP.GetObject(fname, out m_CPObjResult))
                {
                    // Raised when the name is not defined. Otherwise the object GetObject returns
                    // becomes the result and, unlike call and index results, is not added to the
                    // temporary list.
                    throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", String.Format(VelriLix.Properties.Resources.ERR_CP_UNDEFINED_SYMBOL, fname));
                }
            }
        }

        //****************************************************************/
        // InputLine specifications:
        // InputLine -> Command |
        //              Variable '=' Expression
        //              Expression
        //              Expression '\n'
        //              '\n'
        protected void nt_InputLine()
        {

            // Dispatches on the first token: end of input gives a null result, a leading '='
            // evaluates the rest as an expression, an identifier may start an assignment, and
            // anything else is parsed as an expression.
            GetToken();
            if (CurrTokenType() == CP_NL)
            {
                m_CPObjResult = null;
            }
            else if (CurrTokenType() == CP_EQUAL)
            {
                Advance();
                nt_Expression();
            }
            else if (CurrTokenType() == CP_VAR)
            {
                OBJ_BASECLASS[] argArray;
                bool hasIndex;

                // symbol - "Exp = Value"
                String strSymbol = CurrTokStringValue();
                Advance();

                GetToken();

                // hasIndex marks an indexed assignment such as "x[2] = 5", which later goes
                // through the "_=" function instead of SetObject.
                if (hasIndex = (CurrTokenType() == CP_LSQBRKT))
                {
                    Advance();
                    OBJ_BASECLASS[] objBaseClassArray;
                    nt_ArgumentList(out objBaseClassArray);

                    // Argument layout for "_=": slot 0 holds the assigned value, slot 1 the target
                    // object, and slots 2 onward the indices, so "x[2] = 5" passes [5, x, 2].
                    argArray = new OBJ_BASECLASS[objBaseClassArray.Length + 2];

                    // copy the indices over, offset by 2 (value and object come first)
                    for (int idx = 0; idx < objBaseClassArray.Length; idx++)
                    {
                        argArray[idx + 2] = objBaseClassArray[idx];
                    }
                    objBaseClassArray = null;

                    GetToken();
                    if (CurrTokenType() != CP_RSQBRKT)
                    {
                        throw new CommandProcessorException("ERR_CP_RSQBRACK_EXPECTED", VelriLix.Properties.Resources.ERR_CP_RSQBRACK_EXPECTED);
                    }
                    Advance();

                    // Again we try to find object before continuing
                    if (!m_CPClient.CP.GetObject(strSymbol, out argArray[1]))
                    {
                        // The target is looked up only after the indices and ']' have been parsed;
                        // an undefined target raises this error and is not created.
                        throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", String.Format(VelriLix.Properties.Resources.ERR_CP_UNDEFINED_SYMBOL, strSymbol));
                    }
                }
                else
                {
                    // is a Symbol reference so can setup as a string
                    OBJ_STRING objString;
                    // For a plain name, slot 1 holds the name itself as a string object, recorded
                    // as a temporary; slot 0 is filled once the right-hand side is parsed.
                    OBJ_STRING.OBJOP_CREATE(strSymbol, out objString);
                    argArray = new OBJ_BASECLASS[2];
                    argArray[1] = objString;
                    AddToTempObjList(argArray[1]);
                }
                GetToken();
                // Only a following '=' makes this an assignment: "x = 1" assigns, while "x + 1"
                // goes to the expression branch below.
                if (CurrTokenType() == CP_EQUAL)
                {
                    Advance();
                    nt_Expression();

                    argArray[0] = m_CPObjResult;

                    // We add some code to preven setting of variables whose names start with underscore.
                    if (strSymbol[0] == '_' && m_CPClient.CP.m_iVarLock > 0 && !(m_CPClient.CP.InjectingVariableAssignment))
                    {
                        // Names starting with '_' are rejected only while m_iVarLock is positive
                        // and no injected assignment is in progress. The right-hand side has
                        // already been evaluated when this check runs.
                        throw new CommandProcessorException("ERR_CP_RESERVED_VAR_NAME", String.Format(VelriLix.Properties.Resources.ERR_CP_RESERVED_VAR_NAME, strSymbol));
                    }

                    if (hasIndex)
                    {
                        // Indexed assignment goes to the "_=" function, and FunCall chooses its
                        // handler by argument types. The handler's result becomes the line's
                        // result.
                        FunCall("_=", argArray, out m_CPObjResult);
                    }
                    else
                    {
                        // A plain assignment stores a duplicate of the value under the name. That
                        // duplicate is also the line's result and is not recorded as a temporary.
                        argArray[0].OBJOP_DUPLICATE(out m_CPObjResult);
                        // This adds to the list
                        m_CPClient.CP.SetObject(strSymbol, m_CPObjResult);
                    }
                }
                else
                {
                    // Not an assignment: SetInputLine(null) is called, and then the line is parsed
                    // as an ordinary expression from the top of the grammar.
                    SetInputLine(null);
                    nt_Expression();
                }
            }
            else
            {
                nt_Expression();
            }
        }

        //************** BUILD TEMP OBJ LIST *************************************
        protected void AddToTempObjList()
        {
            // alias for AddTempOBJ();
            m_tempObjList.Add(m_CPObjResult);
            m_usTempIndex++;
        }

        /// <summary>
        /// Same as the parameterless form, but records the given object, which need not be
        /// m_CPObjResult.
        /// </summary>
        protected void AddToTempObjList(OBJ_BASECLASS cpObj)
        {
            // alias for AddTempOBJ();
            m_tempObjList.Add(cpObj);
            m_usTempIndex++;
        }

        /// <summary>
        /// Wraps the current token's numeric value in an OBJ_SCALAR, makes it the current result
        /// and records it as a temporary.
        /// </summary>
        protected void AddTempScalar()
        {
            OBJ_SCALAR objScalar;
            OBJ_SCALAR.OBJOP_CREATE(CurrTokNumericValue(), out objScalar);

            m_CPObjResult = objScalar;
            AddToTempObjList();
        }
        /// <summary>
        /// Drops all recorded temporaries and restarts the counter at 0. It runs at the start of
        /// each Analyze call unless parameter parsing is on, and also when that mode is switched
        /// off.
        /// </summary>
        protected void ResetTempObjList()
        {
            m_tempObjList.Clear();
            m_usTempIndex = 0;
        }

        //************** FUNCTION CALL SEARCHER ********************
        protected void FunCall(string funcName, OBJ_BASECLASS[] functionArguments, out OBJ_BASECLASS cpResult)
        {
            // The handler and the client to call it with both come from the function table lookup
            // below, not from this parser.
            CCpClient cpClientCallback;     //function table lookup is used to get these
            CP_FUNCTIONHANDLER functionHandler;
            OBJ_FUNCTION objFuncDef;

            // Names resolve through the processor's m_funcTable. The same path serves the "_=" and
            // "_[]" functions used for indexed assignment and indexing.
            if (!m_CPClient.CP.m_funcTable.TryGetValue(funcName, out objFuncDef))
            {
                throw new CommandProcessorException("ERR_CP_UNDEFINED_FUNCTION", String.Format(VelriLix.Properties.Resources.ERR_CP_UNDEFINED_FUNCTION, funcName));
            }

            // Find the handler that matches the argument types
            objFuncDef.fnobj_FindMatch(functionArguments, out functionHandler, out cpClientCallback);

            // A null handler means no registered variant accepts these argument types.
            // SubReference turns this particular error into ERR_CP_INVALID_ARRAY_REF.
            if (functionHandler == null)
            {
                throw new CommandProcessorException("ERR_CP_INVALID_ARGLIST", VelriLix.Properties.Resources.ERR_CP_INVALID_ARGLIST);
            }

            // The handler gets the client returned by the match, and its out value goes straight
            // back to the caller. nt_Variable records it as a temporary; nt_InputLine's "_=" path
            // does not.
            functionHandler(cpClientCallback, functionArguments, out cpResult);
        }

        // ************** SUBREFERENCE SEARCHER ****************************************
        protected void SubReference(string principalName, OBJ_BASECLASS[] selectorArgs, out OBJ_BASECLASS cpResult)
        {
            // Fills slot 0 with the indexed object before the "_[]" call, so the handler receives
            // [object, index1, index2, ...].
            if (!m_CPClient.CP.GetObject(principalName, out selectorArgs[0]))
            {
                throw new CommandProcessorException("ERR_CP_UNDEFINED_SYMBOL", String.Format(VelriLix.Properties.Resources.ERR_CP_UNDEFINED_SYMBOL, principalName));
            }
            try
            {
                FunCall("_[]", selectorArgs, out cpResult);   //apply evaluation function
            }
            catch (CommandProcessorException e)
            {
                // A CommandProcessorException whose Message equals the invalid-arglist code is
                // reported as an invalid array reference. Any other is rethrown by throw; with its
                // stack trace kept.
                if (e.Message == "ERR_CP_INVALID_ARGLIST")
                {
                    throw new CommandProcessorException("ERR_CP_INVALID_ARRAY_REF", VelriLix.Properties.Resources.ERR_CP_INVALID_ARRAY_REF);
                }

                throw;
            }
        }

        // ************** UNARY OP EVALUATOR *******************************************
        public void obj_UnOp(short opCode, OBJ_BASECLASS cpOperand, out OBJ_BASECLASS cpResult)
        {
            // Dispatch uses the operand's exact runtime type, so a subclass does not match a
            // handler registered for its base type.
            System.Type classOperand = cpOperand.GetType();
            OBJ_UNOPLISTENTRY unOpHandler = null;
            bool haveAMatch = false;

            {
                // Our internal operations always work on the scalar class directly.
                if (classOperand == typeof(OBJ_SCALAR))
                {
                    // Scalars use the table row's own handler directly and skip the per-type
                    // dictionary; opCode indexes the row (UNOP_NEGATE 0, UNOP_NOT 1).
                    m_CPClient.CP.m_unOpTable[opCode].UnaryOperationHandler(m_CPClient, cpOperand, out cpResult);
                    return;
                }
                else
                {
                    // Other types are looked up in the row's dictionary keyed by operand type. A
                    // missing dictionary or key raises ERR_CP_INVALID_UNARY_OP_USAGE, naming the
                    // operation and the operand's class.
                    Dictionary<System.Type, OBJ_UNOPLISTENTRY> unOps = m_CPClient.CP.m_unOpTable[opCode].unaryOperationInstances;
                    if (unOps != null)
                        haveAMatch = unOps.TryGetValue(classOperand, out unOpHandler);

                    if (!haveAMatch)
                    {
                        throw new CommandProcessorException("ERR_CP_INVALID_UNARY_OP_USAGE",
                            String.Format(VelriLix.Properties.Resources.ERR_CP_INVALID_UNARY_OP_USAGE,
                            m_CPClient.CP.m_unOpTable[opCode].OperationFriendlyName,
                            GetCPObjectClassFriendlyName(classOperand)));
                    }

                    // On both paths the handler receives this parser's m_CPClient.
                    unOpHandler.UnaryOperationHandler(m_CPClient, cpOperand, out cpResult);
                }
            }
        }

        private string GetCPObjectClassFriendlyName(System.Type cpClassId)
        {
            // Gets a display name for error messages by calling the type's public static
            // OBJOP_GETCLASS through reflection. If that method throws, the type's full name is
            // used instead.
            MethodInfo methodInfo = cpClassId.GetMethod("OBJOP_GETCLASS");

            try
            {
                return methodInfo.Invoke(null, null) as string;
            }
            catch (TargetInvocationException)
            {
                return cpClassId.FullName;
            }
        }

        // ************** BINARY OP EVALUATOR ******************************************
        public void obj_BinOp(short opCode, OBJ_BASECLASS leftBinaryOperand, OBJ_BASECLASS rightBinaryOperand, out OBJ_BASECLASS cpResult)
        {
            // Operand types are compared exactly, as in obj_UnOp.
            System.Type leftOp = leftBinaryOperand.GetType();
            System.Type rightOp = rightBinaryOperand.GetType();
            OBJ_BINOPLISTENTRY binOpHandler = null;

            {
                if (leftOp == typeof(OBJ_SCALAR) && rightOp == typeof(OBJ_SCALAR) && CP_EQASGN != opCode) // added the last qualification to fix case 15337
                {
                    // Two plain scalars use the table row's handler with this parser's client. ':'
                    // is excluded, so scalar ':' scalar works only if the instance list has an
                    // (OBJ_SCALAR, OBJ_SCALAR) entry.
                    m_CPClient.CP.m_binOpTable[opCode].binaryOperationHandler(m_CPClient,
                                leftBinaryOperand, rightBinaryOperand, out cpResult);
                    return;
                }
                else
                {
                    List<OBJ_BINOPLISTENTRY> binOp = m_CPClient.CP.m_binOpTable[opCode].binaryOperationInstances;
                    if (binOp != null)
                        for (int index = 0; index < binOp.Count; index++)
                        {
                            // The scan does not stop at the first match, so when several entries
                            // share the same operand types, the last one in the list is used.
                            OBJ_BINOPLISTENTRY entry = binOp[index];
                            if (entry.LeftOperandType == leftOp && entry.RightOperandType == rightOp)
                            {
                                binOpHandler = entry;
                            }
                        }
                    if (binOpHandler == null)
                    {
                        throw new CommandProcessorException("ERR_CP_INVALID_BINARY_OP_USAGE",
                            String.Format(VelriLix.Properties.Resources.ERR_CP_INVALID_BINARY_OP_USAGE,
                            m_CPClient.CP.m_binOpTable[opCode].OperatorFriendlyName,
                            GetCPObjectClassFriendlyName(leftOp), GetCPObjectClassFriendlyName(rightOp)));
                    }
                    // Unlike the scalar path, the matched entry's own CPClient is passed to its
                    // handler.
                    binOpHandler.BinaryOperationHandler(binOpHandler.CPClient,
                        leftBinaryOperand, rightBinaryOperand, out cpResult);
                }
            }
        }

        // Methods related to macro parameter parsing.
        public void SetCmdMacParamParsing(bool beginParse)
        {
            // Assigns the flag and clears temporaries only when it is turned off; turning it on
            // keeps whatever is already recorded.
            if (!(m_fCmdMacParamParsing = beginParse))
                ResetTempObjList();
        }

        public Parse NewParse(CCpClient cpClient)
        {
            // The new parser has its own result and its own temporary list, bound to the given
            // client.
            return new Parse(cpClient);
        }

        //NOTE: all Expr Evaluations must go through ExprAnalyze and set the output data type
        public void ExprAnalyze(out OBJ_BASECLASS cpResult)
        {
            // Does not call SetInputLine, so parsing continues from the current input position.
            if (!m_fCmdMacParamParsing)
                ResetTempObjList();

            nt_Expression();
            cpResult = m_CPObjResult;
        }

        public void ExprAnalyze(string strExprText, out OBJ_BASECLASS cpResult)
        {
            if (!m_fCmdMacParamParsing)
                ResetTempObjList();
            // A null text keeps the current input instead of replacing it.
            if (strExprText != null) SetInputLine(strExprText);
            nt_Expression();
            cpResult = m_CPObjResult;
        }

        public void InputLineAnalyze(string inputText, out OBJ_BASECLASS cpResult)
        {
            if (!m_fCmdMacParamParsing)
                ResetTempObjList();
            // Unlike ExprAnalyze, this always replaces the input and uses the input-line grammar,
            // so assignments are accepted.
            SetInputLine(inputText);
            nt_InputLine();
            cpResult = m_CPObjResult;
        }

        public void ScalarExprAnalyze(out double dResult)
        {
            OBJ_BASECLASS in1;

            ExprAnalyze(out in1);
            // The result must be exactly OBJ_SCALAR; any other type, including a subclass, raises
            // ERR_CP_SCALAR_EXPR.
            if (in1.GetType() != typeof(OBJ_SCALAR))
            {
                throw new CommandProcessorException("ERR_CP_SCALAR_EXPR", VelriLix.Properties.Resources.ERR_CP_SCALAR_EXPR);
            }

            OBJ_SCALAR scalarResult = in1 as OBJ_SCALAR;
            dResult = scalarResult.Value;
        }

        public void ScalarExprAnalyze(string strExpressionText, out double dResult)
        {
            OBJ_BASECLASS in1;

            // Input handling follows ExprAnalyze(string, ...), so a null text continues the
            // current input before the same exact-type check.
            ExprAnalyze(strExpressionText, out in1);

            if (in1.GetType() != typeof(OBJ_SCALAR))
            {
                throw new CommandProcessorException("ERR_CP_SCALAR_EXPR", VelriLix.Properties.Resources.ERR_CP_SCALAR_EXPR);
            }

            OBJ_SCALAR scalarResult = in1 as OBJ_SCALAR;
            dResult = scalarResult.Value;
        }

        public void StringExprAnalyze(out string stringRslt)
        {
            OBJ_BASECLASS in1;
            ExprAnalyze(out in1);

            // Only exactly OBJ_STRING is accepted, and its StringValue is returned.
            if (in1.GetType() != typeof(OBJ_STRING))
            {
                throw new CommandProcessorException("ERR_CP_STRING_EXPR", VelriLix.Properties.Resources.ERR_CP_STRING_EXPR);
            }

            OBJ_STRING stringValue = in1 as OBJ_STRING;
            stringRslt = stringValue.StringValue;
        }

        public void StringExprAnalyze(string strExpressionText, out string stringRslt)
        {
            OBJ_BASECLASS in1;

            // Input handling follows ExprAnalyze(string, ...), with the same OBJ_STRING check as
            // the overload above.
            ExprAnalyze(strExpressionText, out in1);

            if (in1.GetType() != typeof(OBJ_STRING))
            {
                throw new CommandProcessorException("ERR_CP_STRING_EXPR", VelriLix.Properties.Resources.ERR_CP_STRING_EXPR);
            }

            OBJ_STRING stringResult = in1 as OBJ_STRING;
            stringRslt = stringResult.StringValue;
        }
    };
}
