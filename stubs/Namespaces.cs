// Stand-in for the Unity engine: the namespaces that the scripts import but take nothing from.

namespace UnityEngine.UIElements { }

namespace UnityEngine.SocialPlatforms.Impl { }

namespace Unity.VisualScripting { }
