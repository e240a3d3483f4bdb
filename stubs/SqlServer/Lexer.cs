// Stand-in for Microsoft SQL Server: T-SQL tokens.
using System;
using System.Collections.Generic;
using System.Text;

enum TokenKind { Word, Quoted, String, Number, Variable, Temp, Symbol, End }

class Token
{
    public TokenKind Kind;
    public string Text;
    public bool Unicode;

    public string Upper => Kind == TokenKind.Word ? Text.ToUpperInvariant() : null;
    public bool Is(string word) => Kind == TokenKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
    public bool IsSymbol(string symbol) => Kind == TokenKind.Symbol && Text == symbol;
    public bool IsName => Kind == TokenKind.Word || Kind == TokenKind.Quoted;
    public override string ToString() =>
        Kind == TokenKind.String ? (Unicode ? "N'" : "'") + Text.Replace("'", "''") + "'" : Kind == TokenKind.Quoted ? "[" + Text + "]" : Text;
}

static class Lexer
{
    public static List<Token> Tokenize(string sql)
    {
        var tokens = new List<Token>();
        int i = 0;
        while (i < sql.Length)
        {
            char c = sql[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
            {
                while (i < sql.Length && sql[i] != '\n') i++;
                continue;
            }
            if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
            {
                int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = end < 0 ? sql.Length : end + 2;
                continue;
            }
            if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\''))
            {
                bool unicode = c != '\'';
                i += unicode ? 2 : 1;
                var text = new StringBuilder();
                while (true)
                {
                    if (i >= sql.Length) throw new SqlError("Unclosed quotation mark after the character string '" + text + "'.", 105);
                    if (sql[i] == '\'')
                    {
                        if (i + 1 < sql.Length && sql[i + 1] == '\'') { text.Append('\''); i += 2; continue; }
                        i++;
                        break;
                    }
                    text.Append(sql[i++]);
                }
                tokens.Add(new Token { Kind = TokenKind.String, Text = text.ToString(), Unicode = unicode });
                continue;
            }
            if (c == '[' || c == '"')
            {
                char close = c == '[' ? ']' : '"';
                // A ]] inside brackets ends the name at its first ], whereas SQL Server reads ]]
                // as one ] belonging to the name.
                int end = sql.IndexOf(close, i + 1);
                tokens.Add(new Token { Kind = TokenKind.Quoted, Text = sql.Substring(i + 1, end - i - 1) });
                i = end + 1;
                continue;
            }
            if (char.IsDigit(c) || (c == '.' && i + 1 < sql.Length && char.IsDigit(sql[i + 1])))
            {
                int start = i;
                while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                if (i < sql.Length && (sql[i] == 'e' || sql[i] == 'E') && i + 1 < sql.Length && (char.IsDigit(sql[i + 1]) || sql[i + 1] == '-' || sql[i + 1] == '+'))
                {
                    i += 2;
                    while (i < sql.Length && char.IsDigit(sql[i])) i++;
                }
                tokens.Add(new Token { Kind = TokenKind.Number, Text = sql.Substring(start, i - start) });
                continue;
            }
            if (c == '@' || c == '#' || char.IsLetter(c) || c == '_')
            {
                int start = i;
                i++;
                while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '@' || sql[i] == '#' || sql[i] == '$')) i++;
                string word = sql.Substring(start, i - start);
                TokenKind kind = c == '@' ? TokenKind.Variable : c == '#' ? TokenKind.Temp : TokenKind.Word;
                tokens.Add(new Token { Kind = kind, Text = word });
                continue;
            }
            string two = i + 1 < sql.Length ? sql.Substring(i, 2) : "";
            if (two == "<>" || two == "!=" || two == "<=" || two == ">=" || two == "!<" || two == "!>")
            {
                tokens.Add(new Token { Kind = TokenKind.Symbol, Text = two });
                i += 2;
                continue;
            }
            if ("=<>+-*/%(),.;~&|^".IndexOf(c) >= 0)
            {
                tokens.Add(new Token { Kind = TokenKind.Symbol, Text = c.ToString() });
                i++;
                continue;
            }
            throw new SqlError("Incorrect syntax near '" + c + "'.", 102);
        }
        tokens.Add(new Token { Kind = TokenKind.End, Text = "" });
        return tokens;
    }

    /// <summary>
    /// Splits a script into batches at lines that hold only GO.
    /// </summary>
    public static List<string> SplitBatches(string script)
    {
        var batches = new List<string>();
        var current = new StringBuilder();
        foreach (string line in script.Replace("\r\n", "\n").Split('\n'))
        {
            // Only a bare GO splits, so a line such as GO 3, which SQL Server's own tools run as
            // the batch repeated three times, stays in the batch text.
            if (line.Trim().Equals("GO", StringComparison.OrdinalIgnoreCase))
            {
                batches.Add(current.ToString());
                current.Clear();
            }
            else
                current.AppendLine(line);
        }
        batches.Add(current.ToString());
        return batches;
    }
}
