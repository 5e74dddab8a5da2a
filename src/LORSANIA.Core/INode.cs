/*
 * Directions for moving a tree node, plus a generic node with parent, children and position.
 */
using System.Collections.Generic;

namespace LORSANIA.Core
{
	public enum NodePositionMovement
	{
		Up,
		Down,
		Left,
		Right
	}

    public interface INode<T>
    {
        T Parent { get; set; }
        IList<T> Childs { get;set; }
        int position { get; set; }
    }
}
