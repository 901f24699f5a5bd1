// Stand-in for the Java side of the maps clustering library that LorviNo.Clustering binds: the classes its
// generated peers create and call through JNI (StaticCluster; PreCachingAlgorithmDecorator,
// which passes its calls on to the algorithm it wraps).
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

[assembly: JavaClassProvider(typeof(Android.Gms.Maps.Utils.ClusteringJava))]

namespace Android.Gms.Maps.Utils
{
    internal sealed class ClusteringJava : IJavaClassProvider
    {
        private const string Algorithm = "com/google/maps/android/clustering/algo/Algorithm";

        public void DefineClasses()
        {
            JavaVm.DefineClass("com/google/maps/android/clustering/ClusterItem");
            JavaVm.DefineClass("com/google/maps/android/clustering/Cluster");
            JavaVm.DefineClass(Algorithm);
            JavaVm.DefineClass("com/google/maps/android/clustering/algo/StaticCluster")
                .Implements("com/google/maps/android/clustering/Cluster")
                .Constructor("(Lcom/google/android/gms/maps/model/LatLng;)V", (self, args) =>
                {
                    self.Fields["mCenter"] = args[0];
                    self.State = new List<JavaInstance>();
                })
                .Method("getPosition.()Lcom/google/android/gms/maps/model/LatLng;", (self, args) => self.Fields["mCenter"])
                .Method("getSize.()I", (self, args) => Items(self).Count)
                .Method("getItems.()Ljava/util/Collection;", (self, args) => new JavaList(Items(self).Select(i => JavaVm.Peer<Java.Lang.Object>(i)).ToList()))
                .Method("add.(Lcom/google/maps/android/clustering/ClusterItem;)Z", (self, args) => Add(Items(self), (JavaInstance)args[0]))
                .Method("remove.(Lcom/google/maps/android/clustering/ClusterItem;)Z", (self, args) => Items(self).Remove((JavaInstance)args[0]));
            // Passes each call straight on to the wrapped algorithm; the library caches clusters
            // per whole zoom level and computes those of neighbouring levels ahead of time.
            JavaVm.DefineClass("com/google/maps/android/clustering/algo/PreCachingAlgorithmDecorator")
                .Implements(Algorithm)
                .Constructor("(Lcom/google/maps/android/clustering/algo/Algorithm;)V", (self, args) => self.Fields["mAlgorithm"] = args[0])
                .Method("addItem.(Lcom/google/maps/android/clustering/ClusterItem;)V", (self, args) => Pass(self, "addItem.(Lcom/google/maps/android/clustering/ClusterItem;)V", args))
                .Method("addItems.(Ljava/util/Collection;)V", (self, args) => Pass(self, "addItems.(Ljava/util/Collection;)V", args))
                .Method("removeItem.(Lcom/google/maps/android/clustering/ClusterItem;)V", (self, args) => Pass(self, "removeItem.(Lcom/google/maps/android/clustering/ClusterItem;)V", args))
                .Method("clearItems.()V", (self, args) => Pass(self, "clearItems.()V", args))
                .Method("getItems.()Ljava/util/Collection;", (self, args) => Pass(self, "getItems.()Ljava/util/Collection;", args))
                .Method("getClusters.(D)Ljava/util/Set;", (self, args) => Pass(self, "getClusters.(D)Ljava/util/Set;", args));
        }

        private static List<JavaInstance> Items(JavaInstance cluster) => (List<JavaInstance>)cluster.State;

        /// <summary>
        /// Refuses an item the cluster already holds; the library's StaticCluster keeps a plain
        /// list, adds duplicates and returns true.
        /// </summary>
        private static bool Add(List<JavaInstance> items, JavaInstance item)
        {
            if (items.Contains(item))
            {
                return false;
            }
            items.Add(item);
            return true;
        }

        private static object Pass(JavaInstance self, string method, object[] args)
            => JavaVm.CallMethod((JavaInstance)self.Fields["mAlgorithm"], method, args);
    }
}
