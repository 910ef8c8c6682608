/*
 * ConsoleDB holds two table helpers, ConsoleHistory and CommandHistory, which share the
 * DBOperations base. Each overrides TableName with a fixed name, "Console" or "Commands", and has
 * its own Guid Id with a private setter. DbPath and ConnectionString are static read-only strings.
 */
using System;
using System.Data.SQLite;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace Dorsarel
{
    public class ConsoleDB
    {
        public static readonly string DbPath;
        public static readonly string ConnectionString;

        public ConsoleHistory Console;
        public CommandHistory Commands;

        public class DBOperations
        {
            private string tableName;

            public virtual string TableName { get => tableName; set => tableName = value; }
        }

        public class ConsoleHistory : DBOperations
        {
            private Guid id;

            public Guid Id { get => id; private set => id = value; }
            public override string TableName { get => "Console"; }
        }

        public class CommandHistory : DBOperations
        {
            private Guid id;

            public Guid Id { get => id; private set => id = value; }
            public override string TableName { get => "Commands"; }
        }
    }
}
