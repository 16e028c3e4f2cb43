// Part of the Redemption stand-in (see Redemption.cs): reads the filter string that
// RDOItems.Restrict takes. Conditions compare a field (Subject, Body, SenderName,
// SenderEmailAddress, To, ReceivedTime) with a quoted literal ('it''s': quotes doubled) by LIKE
// (% any text, _ one character, case-insensitive), =, <>, <, <=, > or >=; AND, OR and
// parentheses join them. ReceivedTime compares as a date, the other fields as text, ignoring case.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Redemption
{
    internal class RestrictFilter
    {
        private readonly List<string> m_Tokens = new List<string>();
        private int m_Position;

        internal RestrictFilter(string strFilter)
        {
            Match objMatch = Regex.Match(strFilter ?? "", @"\G\s*(?:('(?:[^']|'')*')|(<=|>=|<>|[=<>()])|([A-Za-z_][A-Za-z0-9_]*))");
            int intEnd = 0;
            for (; objMatch.Success; objMatch = objMatch.NextMatch())
            {
                m_Tokens.Add(objMatch.Value.Trim());
                intEnd = objMatch.Index + objMatch.Length;
            }
            if ((strFilter ?? "").Substring(intEnd).Trim() != "")
            {
                throw new FormatException("The filter cannot be read from: " + strFilter.Substring(intEnd));
            }
        }

        internal Func<RDOMail, bool> Parse()
        {
            Func<RDOMail, bool> fnFilter = ParseOr();
            if (m_Position != m_Tokens.Count)
            {
                throw new FormatException("Unexpected '" + m_Tokens[m_Position] + "' in the filter.");
            }
            return fnFilter;
        }

        private string Next()
        {
            if (m_Position >= m_Tokens.Count)
            {
                throw new FormatException("The filter ends too early.");
            }
            return m_Tokens[m_Position++];
        }

        private bool Accept(string strToken)
        {
            if (m_Position < m_Tokens.Count && string.Equals(m_Tokens[m_Position], strToken, StringComparison.OrdinalIgnoreCase))
            {
                m_Position++;
                return true;
            }
            return false;
        }

        private Func<RDOMail, bool> ParseOr()
        {
            Func<RDOMail, bool> fnLeft = ParseAnd();
            while (Accept("OR"))
            {
                Func<RDOMail, bool> fnA = fnLeft, fnB = ParseAnd();
                fnLeft = m => fnA(m) || fnB(m);
            }
            return fnLeft;
        }

        private Func<RDOMail, bool> ParseAnd()
        {
            Func<RDOMail, bool> fnLeft = ParseCondition();
            while (Accept("AND"))
            {
                Func<RDOMail, bool> fnA = fnLeft, fnB = ParseCondition();
                fnLeft = m => fnA(m) && fnB(m);
            }
            return fnLeft;
        }

        private Func<RDOMail, bool> ParseCondition()
        {
            if (Accept("("))
            {
                Func<RDOMail, bool> fnInner = ParseOr();
                if (!Accept(")"))
                {
                    throw new FormatException("A parenthesis is not closed in the filter.");
                }
                return fnInner;
            }
            string strField = Next();
            Func<RDOMail, object> fnField = GetField(strField);
            string strOperator = Next().ToUpperInvariant();
            string strLiteral = Next();
            if (!strLiteral.StartsWith("'"))
            {
                throw new FormatException("A quoted value is expected after " + strField + " " + strOperator + ".");
            }
            string strValue = strLiteral.Substring(1, strLiteral.Length - 2).Replace("''", "'");
            if (strOperator == "LIKE")
            {
                Regex objLike = new Regex("^" + Regex.Escape(strValue).Replace("%", ".*").Replace("_", ".") + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                return m => objLike.IsMatch(Convert.ToString(fnField(m), CultureInfo.InvariantCulture));
            }
            Func<int, bool> fnCompare;
            switch (strOperator)
            {
                case "=": fnCompare = c => c == 0; break;
                case "<>": fnCompare = c => c != 0; break;
                case "<": fnCompare = c => c < 0; break;
                case "<=": fnCompare = c => c <= 0; break;
                case ">": fnCompare = c => c > 0; break;
                case ">=": fnCompare = c => c >= 0; break;
                default: throw new FormatException("Unknown operator " + strOperator + " in the filter.");
            }
            if (string.Equals(strField, "ReceivedTime", StringComparison.OrdinalIgnoreCase))
            {
                DateTime dteValue = DateTime.Parse(strValue, CultureInfo.InvariantCulture);
                return m => fnCompare(m.ReceivedTime.CompareTo(dteValue));
            }
            return m => fnCompare(string.Compare((string)fnField(m), strValue, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Only these six fields are known here. Redemption's own Restrict also takes other item
        /// properties, which this stub rejects with a FormatException.
        /// </summary>
        private static Func<RDOMail, object> GetField(string strField)
        {
            switch (strField.ToUpperInvariant())
            {
                case "SUBJECT": return m => m.Subject;
                case "BODY": return m => m.Body;
                case "SENDERNAME": return m => m.SenderName;
                case "SENDEREMAILADDRESS": return m => m.SenderEmailAddress;
                case "TO": return m => m.To;
                case "RECEIVEDTIME": return m => m.ReceivedTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                default: throw new FormatException("Unknown field " + strField + " in the filter.");
            }
        }
    }
}
