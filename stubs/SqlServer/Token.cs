// Part of the stand-in for Microsoft SQL Server: one token of T-SQL text.
using System;

namespace SqlServerStandIn
{
    /// <summary>What a token is: a bare word (keyword, name, @variable), a quoted name, a string, a number or an operator.</summary>
    internal enum TokenKind { Word, Quoted, String, Number, Op }

    /// <summary>A token of T-SQL: its kind and its value (the name without quotes, the string without quotes).</summary>
    internal sealed class Token
    {
        #region Properties
        /// <summary>The kind of token.</summary>
        public TokenKind Kind { get; private set; }

        /// <summary>Word or number as written; a name or string without its quotes.</summary>
        public string Value { get; private set; }
        #endregion

        #region Construction
        /// <summary>Creates a token.</summary>
        public Token(TokenKind kind, string value)
        {
            Kind = kind;
            Value = value;
        }
        #endregion

        #region Methods
        /// <summary>True for a bare word equal (ignoring case) to one of the given keywords.</summary>
        public bool Is(params string[] words)
        {
            if (Kind != TokenKind.Word) return false;
            foreach (string w in words)
                if (string.Equals(Value, w, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }

        /// <summary>True for the given operator.</summary>
        public bool IsOp(string op)
        {
            return Kind == TokenKind.Op && Value == op;
        }

        /// <summary>True for a name: a bare word or a quoted name.</summary>
        public bool IsName
        {
            get { return Kind == TokenKind.Word || Kind == TokenKind.Quoted; }
        }

        /// <summary>The token as SQLite text.</summary>
        public override string ToString()
        {
            switch (Kind)
            {
                case TokenKind.String: return "'" + Value.Replace("'", "''") + "'";
                case TokenKind.Quoted: return "\"" + Value.Replace("\"", "\"\"") + "\"";
                default: return Value;
            }
        }
        #endregion
    }
}
