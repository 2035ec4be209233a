// Stand-in for the EZData / NData binding plug-in: the data context and the NGUI root that holds it.
using UnityEngine;

namespace EZData
{
	public class Context { }
}

public class NguiRootContext : MonoBehaviour
{
	internal EZData.Context context;

	public void SetContext(EZData.Context c) { context = c; }
}
