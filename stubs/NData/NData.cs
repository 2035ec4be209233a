// Stand-in for the EZData / NData binding plug-in: the data context and the NGUI root it is set on.
using UnityEngine;

namespace EZData
{
	public class Context { }
}

public class NguiRootContext : MonoBehaviour
{
	public void SetContext(EZData.Context c) { }
}
