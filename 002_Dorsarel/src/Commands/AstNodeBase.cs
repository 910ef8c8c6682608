using System;

namespace Dorsarel.Commands
{
    public abstract partial class AstNodeBase : IEquatable<AstNodeBase>, IPosition
    {
        private int _startPosition;
        /// <summary>
        /// Length is abstract so each node kind reports its own span, which also satisfies
        /// IPosition.
        /// </summary>
        public abstract int Length { get; }
    }
}
