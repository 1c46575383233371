// Stand-in for outside libraries' namespaces (the SA plug-ins, Fabric's Answers) that the game imports without using anything from them.
namespace SA.Analytics {}
namespace SA.Common.Animation {}
namespace SA.Common.Models {}
namespace SA.Common.Pattern {}
namespace SA.Common.Util {}
namespace SA.Foundation.Encryption {}
namespace SA.IO.FileIO {}
namespace SA.UIComponents.Tasks {}
namespace Fabric.Answers {}
