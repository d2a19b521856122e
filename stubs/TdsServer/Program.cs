// Stand-in for SQL Server (not the real product): a small TDS server on a local port that runs
// every statement on PostgreSQL. Settings (argument or environment):
//   --port N       TDS_PORT   listen port on 127.0.0.1 (default 14330)
//   --pg CONN      TDS_PG     Npgsql connection string (default Host=127.0.0.1;Port=54329;Username=postgres;Database=weboa)
//   --load FILE    TDS_LOAD   T-SQL script (batches split on GO lines) run through the translation at start
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using Npgsql;

namespace TdsServer;

static class Program
{
    /// <summary>
    /// The T-SQL built-ins the site uses, as PostgreSQL functions and operators, and the T-SQL
    /// conversions PostgreSQL lacks: string + string, bit compared with and assigned from 0/1.
    /// </summary>
    const string Prelude = @"
DO $$ BEGIN
  CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = textcat);
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
CREATE OR REPLACE FUNCTION tsql_booleq(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 = ($2 <> 0)';
CREATE OR REPLACE FUNCTION tsql_boolne(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1 <> ($2 <> 0)';
DO $$ BEGIN
  CREATE OPERATOR = (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = tsql_booleq, NEGATOR = <>);
  CREATE OPERATOR <> (LEFTARG = boolean, RIGHTARG = integer, FUNCTION = tsql_boolne, NEGATOR = =);
EXCEPTION WHEN duplicate_function THEN NULL; END $$;
UPDATE pg_cast SET castcontext = 'a' WHERE castsource = 'integer'::regtype AND casttarget = 'boolean'::regtype;
CREATE OR REPLACE FUNCTION isnull(anycompatible, anycompatible) RETURNS anycompatible LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE($1, $2)';
CREATE OR REPLACE FUNCTION isnull(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE($1, $2)';
CREATE OR REPLACE FUNCTION isnull(boolean, integer) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE($1, $2 <> 0)';
CREATE OR REPLACE FUNCTION len(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim($1))';
CREATE OR REPLACE FUNCTION charindex(text, text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT strpos($2, $1)';
CREATE OR REPLACE FUNCTION charindex(text, text, integer) RETURNS integer LANGUAGE sql IMMUTABLE
  AS 'SELECT CASE WHEN strpos(substr($2, greatest($3, 1)), $1) = 0 THEN 0 ELSE strpos(substr($2, greatest($3, 1)), $1) + greatest($3, 1) - 1 END';
CREATE OR REPLACE FUNCTION replicate(text, integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT repeat($1, $2)';
CREATE OR REPLACE FUNCTION stuff(text, integer, integer, text) RETURNS text LANGUAGE sql IMMUTABLE STRICT
  AS 'SELECT overlay($1 placing $4 from $2 for $3)';
CREATE OR REPLACE FUNCTION unicode(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT ascii($1)';
CREATE OR REPLACE FUNCTION getdate() RETURNS timestamp(3) LANGUAGE sql STABLE AS 'SELECT localtimestamp(3)';
CREATE OR REPLACE FUNCTION year(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(year FROM $1)::integer';
CREATE OR REPLACE FUNCTION month(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(month FROM $1)::integer';
CREATE OR REPLACE FUNCTION day(timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(day FROM $1)::integer';
-- T-SQL date parts and their abbreviations
CREATE OR REPLACE FUNCTION tsql_part(text) RETURNS text LANGUAGE sql IMMUTABLE AS $f$
  SELECT CASE lower($1) WHEN 'yy' THEN 'year' WHEN 'yyyy' THEN 'year' WHEN 'qq' THEN 'quarter' WHEN 'q' THEN 'quarter'
    WHEN 'mm' THEN 'month' WHEN 'm' THEN 'month' WHEN 'dd' THEN 'day' WHEN 'd' THEN 'day' WHEN 'dy' THEN 'day'
    WHEN 'wk' THEN 'week' WHEN 'ww' THEN 'week' WHEN 'hh' THEN 'hour' WHEN 'mi' THEN 'minute' WHEN 'n' THEN 'minute'
    WHEN 'ss' THEN 'second' WHEN 's' THEN 'second' WHEN 'ms' THEN 'millisecond' ELSE lower($1) END $f$;
-- a string as datetime: the empty string is 1900-01-01, as in T-SQL
CREATE OR REPLACE FUNCTION tsql_datetime(text) RETURNS timestamp(3) LANGUAGE sql IMMUTABLE
  AS $f$ SELECT CASE WHEN trim($1) = '' THEN timestamp '1900-01-01' ELSE $1::timestamp END $f$;
CREATE OR REPLACE FUNCTION dateadd(text, integer, timestamp) RETURNS timestamp(3) LANGUAGE sql IMMUTABLE
  AS $f$ SELECT $3 + CASE tsql_part($1) WHEN 'quarter' THEN $2 * interval '3 month' ELSE $2 * ('1 ' || tsql_part($1))::interval END $f$;
CREATE OR REPLACE FUNCTION dateadd(text, integer, text) RETURNS timestamp(3) LANGUAGE sql IMMUTABLE AS 'SELECT dateadd($1, $2, tsql_datetime($3))';
-- DATEDIFF counts the boundaries crossed between the two dates
CREATE OR REPLACE FUNCTION datediff(text, timestamp, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS $f$
  SELECT CASE tsql_part($1)
    WHEN 'year' THEN extract(year FROM $3)::integer - extract(year FROM $2)::integer
    WHEN 'quarter' THEN (extract(year FROM $3)::integer * 4 + extract(quarter FROM $3)::integer) - (extract(year FROM $2)::integer * 4 + extract(quarter FROM $2)::integer)
    WHEN 'month' THEN (extract(year FROM $3)::integer * 12 + extract(month FROM $3)::integer) - (extract(year FROM $2)::integer * 12 + extract(month FROM $2)::integer)
    WHEN 'week' THEN ((date_trunc('day', $3)::date - extract(dow FROM $3)::integer) - (date_trunc('day', $2)::date - extract(dow FROM $2)::integer)) / 7
    WHEN 'day' THEN $3::date - $2::date
    ELSE floor(extract(epoch FROM date_trunc(tsql_part($1), $3)) - extract(epoch FROM date_trunc(tsql_part($1), $2)))::integer
      / CASE tsql_part($1) WHEN 'hour' THEN 3600 WHEN 'minute' THEN 60 ELSE 1 END END $f$;
CREATE OR REPLACE FUNCTION datediff(text, text, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT datediff($1, tsql_datetime($2), $3)';
CREATE OR REPLACE FUNCTION datediff(text, timestamp, text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT datediff($1, $2, tsql_datetime($3))';
CREATE OR REPLACE FUNCTION datepart(text, timestamp) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT extract(field FROM $2)::integer FROM (SELECT tsql_part($1) AS field) p';
-- CONVERT(varchar, date, style)
CREATE OR REPLACE FUNCTION tsql_style(timestamp, integer) RETURNS text LANGUAGE sql IMMUTABLE AS $f$
  SELECT to_char($1, CASE $2
    WHEN 1 THEN 'MM/DD/YY' WHEN 101 THEN 'MM/DD/YYYY' WHEN 2 THEN 'YY.MM.DD' WHEN 102 THEN 'YYYY.MM.DD'
    WHEN 3 THEN 'DD/MM/YY' WHEN 103 THEN 'DD/MM/YYYY' WHEN 4 THEN 'DD.MM.YY' WHEN 104 THEN 'DD.MM.YYYY'
    WHEN 5 THEN 'DD-MM-YY' WHEN 105 THEN 'DD-MM-YYYY' WHEN 10 THEN 'MM-DD-YY' WHEN 110 THEN 'MM-DD-YYYY'
    WHEN 11 THEN 'YY/MM/DD' WHEN 111 THEN 'YYYY/MM/DD' WHEN 12 THEN 'YYMMDD' WHEN 112 THEN 'YYYYMMDD'
    WHEN 8 THEN 'HH24:MI:SS' WHEN 108 THEN 'HH24:MI:SS' WHEN 20 THEN 'YYYY-MM-DD HH24:MI:SS' WHEN 120 THEN 'YYYY-MM-DD HH24:MI:SS'
    WHEN 21 THEN 'YYYY-MM-DD HH24:MI:SS.MS' WHEN 121 THEN 'YYYY-MM-DD HH24:MI:SS.MS' WHEN 23 THEN 'YYYY-MM-DD'
    WHEN 126 THEN 'YYYY-MM-DD""T""HH24:MI:SS.MS' ELSE 'Mon DD YYYY HH12:MIAM' END) $f$;
CREATE OR REPLACE FUNCTION tsql_style(anyelement, integer) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1::text';
-- Chinese_PRC order is ICU's pinyin order, except that Chinese_PRC reads 吖 as a and 嘸 as m
CREATE OR REPLACE FUNCTION prc(text) RETURNS text LANGUAGE sql IMMUTABLE AS $f$ SELECT translate($1, '吖嘸', '阿呣') $f$;
CREATE TABLE IF NOT EXISTS tds_names (name text PRIMARY KEY, written text NOT NULL);
";

    public static string PgConnection;
    /// <summary>Column and table names as the T-SQL schema wrote them (lower case key).</summary>
    public static ConcurrentDictionary<string, string> Names = new();
    static readonly ConcurrentDictionary<string, string> identities = new();

    static string Setting(string[] args, string name, string env, string fallback)
    {
        int i = Array.IndexOf(args, name);
        if (i >= 0 && i + 1 < args.Length) return args[i + 1];
        return Environment.GetEnvironmentVariable(env) is { Length: > 0 } v ? v : fallback;
    }

    static async Task<int> Main(string[] args)
    {
        int port = int.Parse(Setting(args, "--port", "TDS_PORT", "14330"));
        PgConnection = Setting(args, "--pg", "TDS_PG", "Host=127.0.0.1;Port=54329;Username=postgres;Database=weboa");
        string load = Setting(args, "--load", "TDS_LOAD", null);

        await using (var conn = new NpgsqlConnection(PgConnection))
        {
            await conn.OpenAsync();
            // Each start adds T-SQL built-ins, such as ISNULL, LEN, GETDATE and DATEADD, to
            // PostgreSQL as functions and operators, and loads the remembered name spellings; SQL
            // Server has these built-ins of its own.
            await using (var cmd = new NpgsqlCommand(Prelude, conn)) await cmd.ExecuteNonQueryAsync();
            await using (var cmd = new NpgsqlCommand("SELECT name, written FROM tds_names", conn))
            await using (var r = await cmd.ExecuteReaderAsync())
                while (await r.ReadAsync()) Names[r.GetString(0)] = r.GetString(1);
        }
        if (load != null)
        {
            var session = new Session(null);
            foreach (var batch in Translator.SplitGo(await File.ReadAllTextAsync(load)))
            {
                string error = await session.RunScript(batch);
                if (error != null)
                {
                    Console.Error.WriteLine("load failed: " + error);
                    return 1;
                }
            }
            session.Dispose();
            Console.WriteLine("loaded " + load);
        }

        // Binds only the loopback address, on port 14330 unless set otherwise; SQL Server listens
        // on its configured addresses, by default on port 1433.
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("TDS stand-in listening on 127.0.0.1:" + port);
        while (true)
        {
            var client = await listener.AcceptTcpClientAsync();
            _ = Task.Run(async () =>
            {
                using var session = new Session(client);
                try { await session.Run(); }
                catch (Exception e) when (e is IOException or SocketException or EndOfStreamException) { }
                catch (Exception e) { Console.Error.WriteLine(e); }
            });
        }
    }

    /// <summary>The identity column of a table, or null.</summary>
    public static string Identity(NpgsqlConnection conn, string table)
    {
        return identities.GetOrAdd(table, t =>
        {
            using var cmd = new NpgsqlCommand("SELECT a.attname FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid " +
                "WHERE c.relname = $1 AND c.relkind = 'r' AND a.attidentity <> '' LIMIT 1", conn);
            cmd.Parameters.Add(new NpgsqlParameter { Value = t });
            return cmd.ExecuteScalar() as string ?? "";
        }) is { Length: > 0 } column ? column : null;
    }

    /// <summary>Records the names a CREATE TABLE wrote, so SELECT * gives them back in that case.</summary>
    public static void Remember(NpgsqlConnection conn, IEnumerable<string> written)
    {
        identities.Clear();
        foreach (var w in written)
        {
            // PostgreSQL folds unquoted names to lower case, while SQL Server keeps them as
            // written, so names are stored by their lower-case key with the written form and
            // persisted in tds_names to outlive a restart.
            Names[w.ToLowerInvariant()] = w;
            using var cmd = new NpgsqlCommand("INSERT INTO tds_names (name, written) VALUES ($1, $2) ON CONFLICT (name) DO UPDATE SET written = EXCLUDED.written", conn);
            cmd.Parameters.Add(new NpgsqlParameter { Value = w.ToLowerInvariant() });
            cmd.Parameters.Add(new NpgsqlParameter { Value = w });
            cmd.ExecuteNonQuery();
        }
    }
}
