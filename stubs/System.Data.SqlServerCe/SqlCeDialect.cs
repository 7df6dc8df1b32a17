// Zamiennik SQL Server Compact (System.Data.SqlServerCe), który całą pracę przekazuje do SQLite
// (Mono.Data.Sqlite). Ten plik: tłumaczenie dialektu SQL CE na SQLite oraz typy wartości SQL CE.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace System.Data.SqlServerCe
{
    /// <summary>Token SQL. K: i - nazwa/słowo, s - tekst (T bez apostrofów), n - liczba, p - parametr, o - operator.</summary>
    internal sealed class Tok
    {
        public readonly char K;
        public readonly string T, N;
        public Tok(char k, string t)
        {
            K = k; T = t;
            if (k == 'i' || k == 'p')
                N = (t.Length > 1 && (t[0] == '[' || t[0] == '"') ? t.Substring(1, t.Length - 2) : t).ToLowerInvariant();
        }
    }

    /// <summary>Wynik tłumaczenia jednego polecenia.</summary>
    internal sealed class Plan
    {
        public string Sql, Insert;
        public bool NoOp, Info;
        public Action Special;
        public string[] Items;                                            // typy kolumn listy SELECT (wyrażenia)
        public Dictionary<string, string> Alias = new Dictionary<string, string>(); // alias wyrażenia -> typ
        public Dictionary<string, string> Params = new Dictionary<string, string>(); // parametr -> typ kolumny
        public HashSet<string> Assign = new HashSet<string>();            // parametry przypisywane do kolumny
    }

    internal static class Dialect
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly string[] Cmp = { "=", "<>", "!=", "<", ">", "<=", ">=" };
        static readonly HashSet<string> Kw = new HashSet<string> { "where", "inner", "left", "right", "outer", "full", "cross",
            "join", "on", "group", "order", "having", "union", "set", "values", "select", "as", "limit", "from", "and", "or",
            "not", "null", "is", "in", "like", "between", "case", "when", "then", "else", "end", "exists", "distinct", "top", "default" };
        static readonly HashSet<string> StrFn = new HashSet<string> { "cast", "convert", "substring", "upper", "lower", "ltrim",
            "rtrim", "replace", "left", "right", "strftime", "nchar", "char", "trim" };

        // ---------- tokeny ----------
        static bool IsW(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';

        internal static List<Tok> Lex(string s)
        {
            var r = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                int st = i;
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? n : e + 2; continue; }
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; c = '\''; }   // N'..' -> '..'
                if (c == '\'')
                {
                    var sb = new StringBuilder();
                    for (i++; i < n; i++)
                    {
                        if (s[i] == '\'') { if (i + 1 < n && s[i + 1] == '\'') { sb.Append('\''); i++; continue; } i++; break; }
                        sb.Append(s[i]);
                    }
                    r.Add(new Tok('s', sb.ToString()));
                    continue;
                }
                if (c == '[' || c == '"')
                {
                    int e = s.IndexOf(c == '[' ? ']' : '"', i + 1);
                    i = e < 0 ? n : e + 1;
                    r.Add(new Tok('i', s.Substring(st, i - st)));
                    continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '.')) i++;
                    r.Add(new Tok('n', s.Substring(st, i - st)));
                    continue;
                }
                if (c == '@' && i + 1 < n && (IsW(s[i + 1]) || s[i + 1] == '@'))
                {
                    bool sys = s[i + 1] == '@';
                    for (i += sys ? 2 : 1; i < n && IsW(s[i]); i++) { }
                    r.Add(new Tok(sys ? 'i' : 'p', s.Substring(st, i - st)));
                    continue;
                }
                if (IsW(c)) { while (i < n && IsW(s[i])) i++; r.Add(new Tok('i', s.Substring(st, i - st))); continue; }
                string two = i + 1 < n ? s.Substring(i, 2) : "";
                if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "||") { r.Add(new Tok('o', two)); i += 2; continue; }
                r.Add(new Tok('o', c.ToString()));
                i++;
            }
            return r;
        }

        internal static string Emit(List<Tok> t)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < t.Count; i++)
            {
                Tok k = t[i];
                if (i > 0)
                {
                    Tok p = t[i - 1];
                    bool tight = (k.K == 'o' && (k.T == ")" || k.T == "," || k.T == "." || (k.T == "(" && p.K == 'i')))
                                 || (p.K == 'o' && (p.T == "(" || p.T == "."));
                    if (!tight) sb.Append(' ');
                }
                sb.Append(k.K == 's' ? "'" + k.T.Replace("'", "''") + "'" : k.T);
            }
            return sb.ToString();
        }

        static bool O(List<Tok> t, int i, string s) => i >= 0 && i < t.Count && t[i].K == 'o' && t[i].T == s;
        static bool W(List<Tok> t, int i, string s) => i >= 0 && i < t.Count && t[i].K == 'i' && t[i].N == s;
        static Tok I(string s) => new Tok('i', s);

        static int Close(List<Tok> t, int i)
        {
            for (int d = 0; i < t.Count; i++)
                if (O(t, i, "(")) d++;
                else if (O(t, i, ")") && --d == 0) return i;
            return t.Count - 1;
        }

        static int Open(List<Tok> t, int i)
        {
            for (int d = 0; i >= 0; i--)
                if (O(t, i, ")")) d++;
                else if (O(t, i, "(") && --d == 0) return i;
            return -1;
        }

        /// <summary>Elementy rozdzielone przecinkami na poziomie 0 w zakresie [a, b): pary (początek, koniec).</summary>
        static List<int[]> Split(List<Tok> t, int a, int b)
        {
            var r = new List<int[]>();
            int s = a, d = 0;
            for (int i = a; i < b; i++)
            {
                if (O(t, i, "(")) d++;
                else if (O(t, i, ")")) d--;
                else if (d == 0 && O(t, i, ",")) { r.Add(new[] { s, i }); s = i + 1; }
            }
            if (b > s) r.Add(new[] { s, b });
            return r;
        }

        /// <summary>Wstawia fragmenty x w miejsca znaku # w szablonie.</summary>
        static List<Tok> Tpl(string tpl, List<Tok> x)
        {
            var r = new List<Tok>();
            foreach (Tok k in Lex(tpl))
                if (k.K == 'i' && k.T == "#") r.AddRange(x); else r.Add(k);
            return r;
        }

        // ---------- tłumaczenie ----------
        internal static Plan Translate(string sql, SqlCeConnection c)
        {
            var p = new Plan();
            List<Tok> t = Lex(sql ?? "");
            while (O(t, t.Count - 1, ";")) t.RemoveAt(t.Count - 1);
            string f = t.Count > 0 ? t[0].N : null;
            if (f == null || (f == "set" && W(t, 1, "identity_insert"))) { p.NoOp = true; return p; }  // IDENTITY_INSERT: SQLite i tak przyjmuje własne id
            c.LoadSchema();
            if (f == "sp_rename" && t.Count > 3)
            {
                string a = t[1].T, b = t[3].T;
                int dot = a.IndexOf('.');
                p.Sql = t.Count > 5 && t[5].T.ToLowerInvariant() == "column" && dot > 0
                    ? "ALTER TABLE [" + a.Substring(0, dot) + "] RENAME COLUMN [" + a.Substring(dot + 1) + "] TO [" + b + "]"
                    : "ALTER TABLE [" + a + "] RENAME TO [" + b + "]";
                return p;
            }
            var refs = Refs(t);
            Context(t, c, refs, p);
            if (f == "alter" && W(t, 3, "alter") && W(t, 4, "column") && t.Count > 6)
            {
                string tab = t[2].N, col = t[5].N;
                var rest = t.GetRange(6, t.Count - 6);
                p.Special = () => AlterColumn(c, tab, col, rest);
                return p;
            }
            if (f == "drop" && W(t, 1, "index") && O(t, 3, ".")) t.RemoveRange(2, 2);       // DROP INDEX t.i -> DROP INDEX i
            if (f == "delete" && !W(t, 1, "from")) t.Insert(1, I("FROM"));                   // DELETE t WHERE -> DELETE FROM t WHERE
            if (f == "insert") p.Insert = t[W(t, 1, "into") ? 2 : 1].N;
            if (f == "select") p.Items = Items(t, c, refs, p.Alias);
            Rewrite(t, c, p, refs);
            p.Sql = Emit(t);
            return p;
        }

        /// <summary>Tabele i aliasy polecenia (alias -> tabela).</summary>
        static Dictionary<string, string> Refs(List<Tok> t)
        {
            var r = new Dictionary<string, string>();
            for (int i = 0; i < t.Count - 1; i++)
            {
                string w = t[i].K == 'i' ? t[i].N : null;
                if (w != "from" && w != "join" && w != "into" && w != "update" && w != "table" && !(w == "delete" && i == 0)) continue;
                for (int j = i + 1; j < t.Count && t[j].K == 'i' && !Kw.Contains(t[j].N); )
                {
                    if (O(t, j + 1, ".")) j += 2;
                    if (j >= t.Count) break;
                    string tab = t[j].N;
                    r[tab] = tab;
                    j++;
                    if (W(t, j, "as")) j++;
                    if (j < t.Count && t[j].K == 'i' && !Kw.Contains(t[j].N)) r[t[j++].N] = tab;
                    if (w != "from" || !O(t, j, ",")) break;
                    j++;
                }
            }
            return r;
        }

        /// <summary>Typ zadeklarowany kolumny, której odwołanie kończy się na tokenie e.</summary>
        static string ColAt(List<Tok> t, int e, SqlCeConnection c, Dictionary<string, string> refs)
        {
            if (e < 0 || e >= t.Count || t[e].K != 'i' || Kw.Contains(t[e].N) || O(t, e + 1, "(") || O(t, e + 1, ".")) return null;
            string tab;
            if (O(t, e - 1, "."))
                return e >= 2 ? c.ColType(refs.TryGetValue(t[e - 2].N, out tab) ? tab : t[e - 2].N, t[e].N) : null;
            foreach (string x in refs.Values)
            {
                string d = c.ColType(x, t[e].N);
                if (d != null) return d;
            }
            return null;
        }

        /// <summary>Literały i parametry porównywane z kolumną / wstawiane do kolumny dostają jej typ.</summary>
        static void Context(List<Tok> t, SqlCeConnection c, Dictionary<string, string> refs, Plan p)
        {
            var ctx = new Dictionary<int, string>();
            var asg = new HashSet<int>();   // przypisania (INSERT VALUES, UPDATE SET): SQL CE zaokrągla do skali kolumny
            if (W(t, 0, "insert"))
            {
                int k = W(t, 1, "into") ? 2 : 1;
                string tab = k < t.Count ? t[k].N : null;
                if (O(t, k + 1, "("))
                {
                    int e = Close(t, k + 1), v = e + 1;
                    var cols = Split(t, k + 2, e);
                    if (W(t, v, "values"))
                        for (v++; O(t, v, "("); v++)
                        {
                            int ve = Close(t, v);
                            var vals = Split(t, v + 1, ve);
                            for (int q = 0; q < vals.Count && q < cols.Count; q++)
                            {
                                int a = vals[q][0] + (vals[q][1] - vals[q][0] == 2 && O(t, vals[q][0], "-") ? 1 : 0);
                                if (a + 1 == vals[q][1]) { ctx[a] = c.ColType(tab, t[cols[q][0]].N); asg.Add(a); }
                            }
                            v = ve + 1;
                            if (!O(t, v, ",")) break;
                        }
                }
            }
            for (int i = 0; i < t.Count; i++)
            {
                if ((t[i].K != 's' && t[i].K != 'p' && t[i].K != 'n') || ctx.ContainsKey(i)) continue;
                string d = null;
                if (i >= 2 && t[i - 1].K == 'o' && Array.IndexOf(Cmp, t[i - 1].T) >= 0)
                {
                    d = ColAt(t, i - 2, c, refs);
                    for (int j = i - 1, dp = 0; t[i - 1].T == "=" && j >= 0; j--)
                    {
                        if (O(t, j, ")")) dp++; else if (O(t, j, "(")) dp--;
                        else if (dp == 0 && (W(t, j, "where") || W(t, j, "on") || W(t, j, "when"))) break;
                        else if (dp == 0 && W(t, j, "set")) { asg.Add(i); break; }
                    }
                }
                else if (i + 2 < t.Count && t[i + 1].K == 'o' && Array.IndexOf(Cmp, t[i + 1].T) >= 0)
                    d = ColAt(t, O(t, i + 3, ".") ? i + 4 : i + 2, c, refs);
                else if (W(t, i - 1, "between")) d = ColAt(t, i - 2, c, refs);
                else if (W(t, i - 1, "and") && W(t, i - 3, "between")) d = ColAt(t, i - 4, c, refs);
                ctx[i] = d;
            }
            foreach (var kv in ctx)
            {
                Tok k = t[kv.Key];
                bool a = asg.Contains(kv.Key);
                if (k.K == 'p') { if (kv.Value != null) p.Params[k.N] = kv.Value; if (a) p.Assign.Add(k.N); continue; }
                if (k.K != 's' && !(k.K == 'n' && a && Conv.Scale(kv.Value) >= 0)) continue;
                object v = Conv.Fit(k.T, kv.Value, a);
                t[kv.Key] = v is string ? new Tok('s', (string)v) : new Tok('n', Convert.ToString(v, Inv));
            }
        }

        /// <summary>Typy wyrażeń listy SELECT (COUNT -> int, MAX/SUM/... -> typ kolumny), null = wg wartości.</summary>
        static string[] Items(List<Tok> t, SqlCeConnection c, Dictionary<string, string> refs, Dictionary<string, string> alias)
        {
            int k = 1;
            if (W(t, k, "distinct") || W(t, k, "all")) k++;
            if (W(t, k, "top")) k = O(t, k + 1, "(") ? Close(t, k + 1) + 1 : k + 2;
            int end = k;
            for (int d = 0; end < t.Count; end++)
            {
                if (O(t, end, "(")) d++; else if (O(t, end, ")")) d--;
                else if (d == 0 && W(t, end, "from")) break;
            }
            var its = Split(t, k, end);
            var r = new string[its.Count];
            bool star = false;
            for (int q = 0; q < its.Count; q++)
            {
                int b = its[q][1];
                for (int j = its[q][0]; j < b; j++)
                {
                    if (O(t, j, "*") && (j == its[q][0] || O(t, j - 1, "."))) { star = true; break; }
                    if (W(t, j, "as") || (t[j].K == 'i' && StrFn.Contains(t[j].N)) || W(t, j, "len") || W(t, j, "datepart")) break;
                    if (W(t, j, "count") && j == its[q][0]) { r[q] = "int"; break; }
                    if (W(t, j, "getdate")) { r[q] = "datetime"; break; }
                    string dcl = ColAt(t, j, c, refs);
                    if (dcl != null) { r[q] = dcl; break; }
                }
                if (b - its[q][0] > 1 && t[b - 1].K == 'i' && !O(t, b - 2, ".")) alias[t[b - 1].N] = r[q];
            }
            return star ? null : r;
        }

        static void Rewrite(List<Tok> t, SqlCeConnection c, Plan p, Dictionary<string, string> refs)
        {
            bool ddl = (W(t, 0, "create") && W(t, 1, "table")) || (W(t, 0, "alter") && W(t, 3, "add"));
            for (int i = 0; i < t.Count; i++)
            {
                Tok k = t[i];
                if (O(t, i, "+") && i > 0)
                {   // '+' skleja teksty, gdy jeden z argumentów jest tekstem, a drugi nie jest liczbą
                    char l = KL(t, i - 1, c, refs), r = KR(t, i + 1, c, refs);
                    if ((l == 's' && r != 'n') || (r == 's' && l != 'n')) t[i] = new Tok('o', "||");
                    continue;
                }
                if (k.K != 'i') continue;
                bool call = O(t, i + 1, "(");
                int e = call ? Close(t, i + 1) : i;
                switch (k.N)
                {
                    case "select": Top(t, i); break;
                    case "@@identity":   // ostatnia wartość IDENTITY tego połączenia
                        t[i] = c.LastIdentity is DBNull ? I("NULL") : new Tok('n', Convert.ToString(c.LastIdentity, Inv));
                        if (W(t, i - 1, "select") && W(t, i + 1, "from") && i + 2 < t.Count) t.RemoveRange(i + 1, O(t, i + 3, ".") ? 4 : 2);
                        break;
                    case "datepart": if (call) { var r = DatePart(t, i, e); t.RemoveRange(i, e - i + 1); t.InsertRange(i, r); i--; } break;
                    case "len":          // LEN pomija spacje końcowe
                        if (call) { t.Insert(e, new Tok('o', ")")); t[i] = I("length"); t.InsertRange(i + 2, new[] { I("rtrim"), new Tok('o', "(") }); }
                        break;
                    case "convert":
                        if (call)
                        {
                            var a = Split(t, i + 2, e);
                            if (a.Count < 2) break;
                            var x = t.GetRange(a[1][0], a[1][1] - a[1][0]);
                            var r = a.Count > 2 && t[a[2][0]].T == "105" ? Tpl("strftime('%d-%m-%Y',#)", x)    // styl 105: dd-mm-yyyy
                                : Tpl("CAST(# AS " + Emit(t.GetRange(a[0][0], a[0][1] - a[0][0])) + ")", x);
                            t.RemoveRange(i, e - i + 1); t.InsertRange(i, r); i--;
                        }
                        break;
                    case "getdate":
                        if (call && e == i + 2)
                        {
                            t.RemoveRange(i, 3);
                            t.InsertRange(i, Lex(W(t, i - 1, "default") ? "(datetime('now','localtime'))" : "datetime('now','localtime')"));
                        }
                        break;
                    case "identity":     // INT IDENTITY(1,1) PRIMARY KEY -> INTEGER PRIMARY KEY AUTOINCREMENT
                        if (call && ddl)
                        {
                            t.RemoveRange(i, e - i + 1);
                            t.InsertRange(i, Lex("PRIMARY KEY AUTOINCREMENT"));
                            if (i > 0 && t[i - 1].K == 'i') t[i - 1] = I("INTEGER");
                            if (W(t, i + 3, "primary") && W(t, i + 4, "key")) t.RemoveRange(i + 3, 2);
                        }
                        break;
                    case "information_schema":
                        if (O(t, i + 1, ".") && i + 2 < t.Count) { t[i] = I("temp"); t[i + 2] = I("sqlce_is_" + t[i + 2].N); p.Info = true; }
                        break;
                    default:             // kolumny tekstowe SQL CE porównują bez rozróżniania wielkości liter
                        if (ddl && Conv.Kind(k.N) == 's' && i >= 2 && t[i - 1].K == 'i'
                            && (O(t, i - 2, "(") || O(t, i - 2, ",") || W(t, i - 2, "column") || W(t, i - 2, "add")) && !W(t, e + 1, "collate"))
                            t.InsertRange(e + 1, Lex("COLLATE NOCASE"));
                        break;
                }
            }
        }

        static void Top(List<Tok> t, int i)
        {
            int k = i + 1;
            if (W(t, k, "distinct") || W(t, k, "all")) k++;
            if (!W(t, k, "top") || k + 1 >= t.Count) return;
            List<Tok> n;
            if (O(t, k + 1, "(")) { int e = Close(t, k + 1); n = t.GetRange(k + 2, e - k - 2); t.RemoveRange(k, e - k + 1); }
            else { n = t.GetRange(k + 1, 1); t.RemoveRange(k, 2); }
            int j = k;
            for (int d = 0; j < t.Count; j++)
            {
                if (O(t, j, "(")) d++;
                else if (O(t, j, ")")) { if (d-- == 0) break; }
                else if (d == 0 && (W(t, j, "union") || W(t, j, "except") || W(t, j, "intersect"))) break;
            }
            t.InsertRange(j, n);
            t.Insert(j, I("LIMIT"));
        }

        static List<Tok> DatePart(List<Tok> t, int i, int e)
        {
            string part = t[i + 2].N;
            var x = t.GetRange(i + 4, e - i - 4);
            string f;
            switch (part)
            {
                case "year": case "yy": case "yyyy": f = "%Y"; break;
                case "month": case "mm": case "m": f = "%m"; break;
                case "day": case "dd": case "d": f = "%d"; break;
                case "dayofyear": case "dy": case "y": f = "%j"; break;
                case "hour": case "hh": f = "%H"; break;
                case "minute": case "mi": case "n": f = "%M"; break;
                case "second": case "ss": case "s": f = "%S"; break;
                case "weekday": case "dw": return Tpl("(CAST(strftime('%w',#) AS INTEGER)+1)", x);
                case "week": case "wk": case "ww":
                    return Tpl("((CAST(strftime('%j',#) AS INTEGER)+CAST(strftime('%w',date(#,'start of year')) AS INTEGER)+6)/7)", x);
                default: throw new SqlCeException("The datepart " + part + " is not supported by date function datepart.");
            }
            return Tpl("CAST(strftime('" + f + "',#) AS INTEGER)", x);
        }

        // Rodzaj (Conv.Kind) argumentu '+' kończącego się na e / zaczynającego się od s
        static char KL(List<Tok> t, int e, SqlCeConnection c, Dictionary<string, string> refs)
        {
            if (e < 0) return '?';
            if (t[e].K == 's' || t[e].K == 'n') return t[e].K;
            if (O(t, e, ")"))
            {
                int o = Open(t, e);
                if (o > 0 && t[o - 1].K == 'i') return FnKind(t, o - 1, e);
                return o >= 0 ? KL(t, e - 1, c, refs) : '?';
            }
            return t[e].K == 'i' ? Conv.Kind(ColAt(t, e, c, refs)) : '?';
        }

        static char KR(List<Tok> t, int s, SqlCeConnection c, Dictionary<string, string> refs)
        {
            if (s >= t.Count) return '?';
            if (t[s].K == 's' || t[s].K == 'n') return t[s].K;
            if (O(t, s, "(")) return KR(t, s + 1, c, refs);
            if (t[s].K != 'i') return '?';
            if (O(t, s + 1, "(")) return FnKind(t, s, Close(t, s + 1));
            return Conv.Kind(ColAt(t, O(t, s + 1, ".") ? s + 2 : s, c, refs));
        }

        static char FnKind(List<Tok> t, int f, int e)
        {
            if (t[f].N == "convert") return Conv.Kind(t[f + 2].N);
            if (t[f].N == "cast")
                for (int j = f + 2, d = 0; j < e; j++)
                {
                    if (O(t, j, "(")) d++; else if (O(t, j, ")")) d--;
                    else if (d == 0 && W(t, j, "as")) return j + 1 < e ? Conv.Kind(t[j + 1].N) : '?';
                }
            return StrFn.Contains(t[f].N) ? 's' : '?';
        }

        /// <summary>ALTER TABLE t ALTER COLUMN c typ | SET DEFAULT x | DROP DEFAULT | IDENTITY(n,m): zmiana opisu tabeli.</summary>
        static void AlterColumn(SqlCeConnection c, string tab, string col, List<Tok> rest)
        {
            if (W(rest, 0, "identity"))
            {
                long seed = long.Parse(rest[2].T, Inv);
                c.Exec("UPDATE sqlite_sequence SET seq=@a WHERE name=@b COLLATE NOCASE", seed - 1, tab);
                return;
            }
            string sql = c.Scalar("SELECT sql FROM sqlite_master WHERE type='table' AND name=@a COLLATE NOCASE", tab) as string;
            if (sql == null) throw new SqlCeException("The specified table does not exist. [ " + tab + " ]");
            var t = Lex(sql);
            int o = 0;
            while (o < t.Count && !O(t, o, "(")) o++;
            int[] def = Split(t, o + 1, Close(t, o)).Find(a => t[a[0]].N == col);
            if (def == null) throw new SqlCeException("The column name is not valid. [ Node name (if any) = ,Column name = " + col + " ]");
            var d = t.GetRange(def[0], def[1] - def[0]);
            int k = d.FindIndex(x => x.K == 'i' && x.N == "default");
            bool dflt = W(rest, 1, "default") && (W(rest, 0, "set") || W(rest, 0, "drop"));
            if (dflt)
            {
                if (k >= 0)
                {
                    int v = k + 1 + (O(d, k + 1, "-") || O(d, k + 1, "+") ? 1 : 0);
                    d.RemoveRange(k, (O(d, v, "(") ? Close(d, v) : v) - k + 1);
                }
                if (W(rest, 0, "set")) { d.Add(I("DEFAULT")); d.AddRange(rest.GetRange(2, rest.Count - 2)); }
            }
            else if (!d.Exists(x => x.K == 'i' && x.N == "primary"))
            {
                int e = O(d, 2, "(") ? Close(d, 2) : 1;
                d.RemoveRange(1, e);
                d.InsertRange(1, rest);
                if (Conv.Kind(rest[0].N) == 's' && !d.Exists(x => x.K == 'i' && x.N == "collate")) d.InsertRange(1 + rest.Count, Lex("COLLATE NOCASE"));
            }
            t.RemoveRange(def[0], def[1] - def[0]);
            t.InsertRange(def[0], d);
            long ver = Convert.ToInt64(c.Scalar("PRAGMA schema_version"));
            c.Exec("PRAGMA writable_schema=ON");
            try
            {
                c.Exec("UPDATE sqlite_master SET sql=@a WHERE type='table' AND name=@b COLLATE NOCASE", Emit(t), tab);
                c.Exec("PRAGMA schema_version=" + (ver + 1));
            }
            finally { c.Exec("PRAGMA writable_schema=OFF"); }
        }
    }

    /// <summary>Typy SQL CE: rodzaj typu kolumny, typ .NET, przekształcenia wartości w obie strony.</summary>
    internal static class Conv
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly string[] DF = { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss",
            "yyyy-MM-dd HH:mm", "yyyyMMdd", "yyyy/MM/dd", "dd-MM-yyyy", "dd-MM-yyyy HH:mm:ss" };

        /// <summary>s - tekst, d - data, b - bit, x - binarny, n - liczba, ? - nieznany.</summary>
        internal static char Kind(string d)
        {
            if (string.IsNullOrEmpty(d)) return '?';
            d = d.ToLowerInvariant();
            if (d.Contains("char") || d.Contains("text") || d.Contains("uniqueidentifier")) return 's';
            if (d.Contains("date") || d.Contains("time")) return 'd';
            if (d.StartsWith("bit")) return 'b';
            if (d.Contains("bin") || d.Contains("image") || d.Contains("blob")) return 'x';
            if (d.Contains("int") || d.Contains("dec") || d.Contains("num") || d.Contains("money") || d.Contains("float")
                || d.Contains("real") || d.Contains("double")) return 'n';
            return '?';
        }

        internal static Type Net(string d)
        {
            char k = Kind(d);
            d = k == 'n' ? d.ToLowerInvariant() : "";
            return k == 's' ? typeof(string) : k == 'd' ? typeof(DateTime) : k == 'b' ? typeof(bool) : k == 'x' ? typeof(byte[])
                : k != 'n' ? null : d.Contains("bigint") ? typeof(long) : d.Contains("smallint") ? typeof(short)
                : d.Contains("tinyint") ? typeof(byte) : d.Contains("int") ? typeof(int)
                : d.Contains("float") || d.Contains("real") || d.Contains("double") ? typeof(double) : typeof(decimal);
        }

        /// <summary>Liczba miejsc po przecinku: numeric(p,s) -> s, money -> 4, inaczej -1 (bez zaokrąglania).</summary>
        internal static int Scale(string d)
        {
            if (d == null) return -1;
            if (d.ToLowerInvariant().Contains("money")) return 4;
            int a = d.IndexOf(','), b = d.IndexOf(')');
            int s;
            return a > 0 && b > a && int.TryParse(d.Substring(a + 1, b - a - 1).Trim(), out s) ? s : -1;
        }

        internal static bool Date(string s, out DateTime d)
        {
            s = s.Trim();
            return DateTime.TryParseExact(s, DF, Inv, DateTimeStyles.AllowWhiteSpaces, out d)
                || DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out d)
                || DateTime.TryParse(s, Inv, DateTimeStyles.AllowWhiteSpaces, out d);
        }

        /// <summary>Wartość zapisywana / porównywana z kolumną typu decl (literał lub parametr) w postaci dla SQLite.</summary>
        internal static object Fit(object v, string decl, bool assign)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", Inv);
            if (v is Guid) return v.ToString();
            int sc = assign && Kind(decl) == 'n' ? Scale(decl) : -1;
            decimal m = 0;
            if (sc >= 0 && (v is string ? decimal.TryParse((string)v, NumberStyles.Float, Inv, out m) : v is IConvertible && !(v is char)))
                return (double)Math.Round(v is string ? m : Convert.ToDecimal(v, Inv), sc, MidpointRounding.AwayFromZero);
            if (v is decimal) return (double)(decimal)v;
            string s = v as string;
            if (s == null) return v;
            string x = s.Trim();
            char k = Kind(decl);
            DateTime dt;
            if (k == 'd' && x.Length > 0)
                return Date(x, out dt) ? dt.ToString("yyyy-MM-dd HH:mm:ss", Inv)
                    : throw new SqlCeException("There was an error in a part of the date format. [ Expression = " + s + " ]");
            if (k == 's' || k == 'x' || k == 'd') return s;
            if (x.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
            if (x.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L;
            double n;
            if ((k == 'b' || k == 'n') && x.Length > 0 && !double.TryParse(x, NumberStyles.Float, Inv, out n))
                throw new SqlCeException("The data type is not valid for the boolean operation. [ Data type (if known) = "
                                         + decl + ",Data type (if known) = nvarchar ]");
            return s;
        }

        /// <summary>Wartość odczytana z SQLite przekształcona w typ SQL CE; DBNull gdy się nie da.</summary>
        internal static object To(object v, Type ty, int scale)
        {
            if (v is DBNull || ty == null || ty == v.GetType()) return v;
            try
            {
                string s = v as string;
                if (ty == typeof(string)) return v is byte[] ? Encoding.UTF8.GetString((byte[])v) : Convert.ToString(v, Inv);
                if (ty == typeof(byte[])) return s != null ? Encoding.UTF8.GetBytes(s) : (object)DBNull.Value;
                if (ty == typeof(DateTime)) { DateTime d; return s != null && Date(s, out d) ? (object)d : DBNull.Value; }
                if (s != null)
                {
                    s = s.Trim();
                    if (ty == typeof(bool) && (s.Equals("true", StringComparison.OrdinalIgnoreCase) || s.Equals("false", StringComparison.OrdinalIgnoreCase)))
                        return s.Length == 4;
                    decimal m;
                    if (!decimal.TryParse(s, NumberStyles.Float, Inv, out m) && !decimal.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out m))
                        return DBNull.Value;
                    v = m;
                }
                if (ty == typeof(bool)) return Convert.ToDouble(v, Inv) != 0;
                if (ty == typeof(decimal))
                {
                    decimal m = Convert.ToDecimal(v, Inv);
                    // numeric(p,s) wraca z s miejscami po przecinku (61.5 -> 61.50), jak w SQL CE
                    return scale >= 0 ? Math.Round(m, scale, MidpointRounding.AwayFromZero) + new decimal(0, 0, 0, false, (byte)scale) : m;
                }
                return Convert.ChangeType(v, ty, Inv);
            }
            catch (Exception) { return DBNull.Value; }
        }
    }
}
