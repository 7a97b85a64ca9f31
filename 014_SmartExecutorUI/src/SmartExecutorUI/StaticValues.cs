/*
 * Shared static IP and port strings, empty by default, which MessagePopUp reads to pre-fill its
 * textboxes.
 */
using System.Collections.Concurrent;
using CYTEVIO.Blitz.Common;
using CYTEVIO.Blitz.Client.Core;
using System.Windows.Forms;
using System.Net.Sockets;
namespace SmartExecutorUI
{
   internal class StaticValues
   {
       public static string ip = "";
       public static string port = "";
   }
}
