// Stand-in for ApeLink, the maker's debug link to a developer's console. Nothing starts it here;
// it only keeps the modules registered with it.
using System.Collections.Generic;

namespace com.torvinex.apelink {
	public class ApeLink {
		public static ApeLink Instance { get; private set; }

		public readonly List<object> Modules = new List<object>();

		public static void Initialise(bool useJB) {
			Instance = new ApeLink();
		}

		public void RegisterModule(object module) {
			Modules.Add(module);
		}
	}

	public class ApeLinkJBConsoleModule {}
}

namespace com.torvinex.apelink.editor {
	public class ApeLinkBaseEditorModule {}
}

namespace com.torvinex.profiler {
	public class ApeLinkProfilerModule {}
}
