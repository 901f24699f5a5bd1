/*
 * Labels each cluster with the sum of its tasks' rewards instead of a bucket. It uses the total
 * cash reward with " PLN", or, when that total is zero, the total experience reward with " PKT",
 * and the label selects the cluster icon.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Gms.Maps.Utils.Clustering;
using LorviNo.Core.Models.Tasks;

namespace LorviNo.Droid.Services.Map.Clusters
{
    public class CustomClusterValueRenderer : CustomClusterRenderer
    {
        public CustomClusterValueRenderer(Context context, GoogleMap googleMap, MapClusterManager clusterManager) : base(context, googleMap, clusterManager)
        {
        }

        protected override void OnClusterRendered(ICluster p0, Marker p1)
        {
            var list = new List<TaskModelLight>();

            foreach (var item in p0.Items)
            {
                list.Add((item as DecoratorJavaWrapperItem)?.Decorator.Task);
            }
            
            var value = list.Sum(i => i.CashReward).ToString();
            
            if (value == "0")
            {
                // For example, cash rewards 0 and 0 give "0", so experience rewards 30 and 20
                // produce "50 PKT". Cash rewards 10 and 5 give "15 PLN".
                value = list.Sum(i => i.ExpReward).ToString() + " PKT";
            }
            else
            {
                value = value + " PLN";
            }
            
            var icon = _mapIconsManager.ClusterIcons(value);
            SetIcon(p1, icon);
            
        }
    }
}
