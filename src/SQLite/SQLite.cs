using System.Linq.Expressions;

#pragma warning disable 1591 // XML doc comments

namespace SQLite
{
}

#pragma warning restore 1591
