// Stand-in for the maker's utility library: loads an image resource of the calling assembly.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace uneX.Hurricane.Xaml
{
    public static class ImageSourceHelper
    {
        /// <summary>
        /// The path is the resource's path in the calling assembly, such as "/Assets/Icons/a.png".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ImageSource GetResourceImage(string path)
        {
            var assemblyName = Assembly.GetCallingAssembly().GetName().Name;
            return new BitmapImage(new Uri($"pack://application:,,,/{assemblyName};component{path}", UriKind.Absolute));
        }
    }
}
