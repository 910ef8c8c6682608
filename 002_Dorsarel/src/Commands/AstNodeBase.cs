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

        protected AstNodeBase(int startPosition = 0)
        {
            _startPosition = startPosition;
        }

        /// <summary>
        /// Nodes are equal when they are of one kind, at one position and of one length; each kind
        /// adds what it holds.
        /// </summary>
        public virtual bool Equals(AstNodeBase other) => other is not null && other.GetType() == GetType()
                                                          && other._startPosition == _startPosition && other.Length == Length;

        public override bool Equals(object obj) => Equals(obj as AstNodeBase);

        public override int GetHashCode() => HashCode.Combine(GetType(), _startPosition, Length);
    }
}
