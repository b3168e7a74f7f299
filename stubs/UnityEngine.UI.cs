// Stand-in for the engine's UI module (UnityEngine.UI.dll): AdsManager only imports the namespace.
namespace UnityEngine.UI
{
}
