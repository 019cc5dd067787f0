/*
 * Base for behaviour-tree nodes. ExecuteChildren works as a selector: it tries the children in
 * list order, stops at the first Success, and otherwise returns Fail.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public abstract class BehaviourNode
{
	private List<BehaviourNode> _children = new List<BehaviourNode>();

	public List<BehaviourNode> Children
	{
		get { return _children; }
		set { _children = value; }
	}

	public bool OnlyRunOnce;
	public bool HasRun;

	public abstract eNodeResult Execute( AITracker tracker, StringBuilder trace = null );
	public abstract void ToString( StringBuilder sb, int indent );

	public eNodeResult ExecuteChildren( AITracker tracker, StringBuilder trace )
	{
		for ( int i = 0; i < Children.Count; ++i )
		{
			BehaviourNode child = Children[i];

			// Any result other than Success moves on to the next child. An empty list goes
			// straight to Fail, and a note is added to trace when one is given.
			if ( child.Execute( tracker, trace ) == eNodeResult.Success )
			{
				return eNodeResult.Success;
			}
		}

		if ( trace != null )
		{
			trace.AppendFormat( "Fail: No children left to try" );
		}

		return eNodeResult.Fail;
	}
}
