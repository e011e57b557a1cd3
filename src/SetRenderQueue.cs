/*
 * Overrides the render queues of this renderer's materials at Awake.
 */
using UnityEngine;

[ AddComponentMenu( "Rendering/SetRenderQueue" ) ]
public class SetRenderQueue : MonoBehaviour
{
	[SerializeField]
	protected int[] m_queues = new int[] { 3000 };
	
	
	// Use this for initialization
	protected void Awake ()
	{
		var materials = GetComponent<Renderer>().materials;
		// Material and queue entries pair by index and stop at the shorter array. With three
		// materials and the default one-entry array, only the first material gets 3000.
		for( var i = 0; i < materials.Length && i < m_queues.Length; ++i )
			materials[ i ].renderQueue = m_queues[ i ];
	}
}
