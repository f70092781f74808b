// Stand-in for the DOTween and Google2u plug-ins: the scripts import their namespaces and use nothing from them.
namespace DG.Tweening
{
}

namespace Google2u
{
}
