// Stand-in for UnityEngine.SceneManagement, which the scripts import but do not call: they load
// scenes through Application.LoadLevel.
namespace UnityEngine.SceneManagement { }
