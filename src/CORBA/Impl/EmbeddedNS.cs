using System;
using System.Reflection;

namespace Dralevik.CORBA.Impl {

  //	EmbeddedNS class.

  ///
  internal class EmbeddedNS {

    // constructor   <br></br>
    ///
    public EmbeddedNS() {
    }

		///
		public static void startup(ORB a_oOrb) {
 			// get Loader dynamically.
			Type loaderClz = getLoader();

			// link with the methods to be invoked.
      Type[] methodTypes = new Type[1];
      methodTypes[0] = typeof(ORB);

			// Needs a public static startup(ORB) on the Loader type; Invoke with a null target
			// works only for static methods.
			MethodInfo method = loaderClz.GetMethod("startup", methodTypes);

			// invoke.
			object[] arParam = new object[1];
			arParam[0] = a_oOrb;
			method.Invoke(null, arParam);

		}

		///
		public static void destroy() {

			// get Loader dynamically.
			Type loaderClz = getLoader();

			// link with the method to be invoked.
			MethodInfo method = loaderClz.GetMethod("destroy");

			// invoke.
			method.Invoke(null, null);
		}

		// used for dynamically loading a naming service and related classes.
		///
		private static Type getLoader() {
			// load DLL
			Assembly assembly;
			string path;
			try {
				// assume that the dll is in the same directory with the target exe.
				path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MCnsCore.dll");
				// The DLL is looked up in the application base directory. Any load failure
				// surfaces as NO_RESOURCES.
				assembly = Assembly.LoadFrom(path);
			}
			catch {
				throw new NO_RESOURCES("Cannot find 'MCnsCore.dll'.");
			}

			// load types inside.
    	Type[] types = assembly.GetTypes();
			// find the loader type.
			for (int i = 0; i < types.Length; i ++)
				if (types[i].Name == "Loader") return types[i];

			return null;
    }

  } // class EmbeddedNS
} // namespace Dralevik.CORBA.Impl
