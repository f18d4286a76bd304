// Stand-in for the Prime31 plug-in namespace, which the game names but does not call.
namespace Prime31 { }
