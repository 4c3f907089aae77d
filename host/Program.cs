// Stands in for the web server that loads the service: WCF's own host serves it until the process is stopped.
using System;
using System.ServiceModel.Web;
using System.Threading;
using GeneXus.Programs;

class Program
{
   static void Main( string[] args )
   {
      string address = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/rest/setabordagensweb/";
      new WebServiceHost(typeof(setabordagensweb_services), new Uri(address)).Open();
      Console.WriteLine(address);
      Thread.Sleep(Timeout.Infinite);
   }
}
