// Stand-in for the GeneXus runtime, which no registry serves: only the members that src/ calls.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading;
using GeneXus.Application;

namespace GeneXus.Application {
   public interface IGxSession
   {
      void Set( string key, string value );
      string Get( string key );
   }

   // A host without ASP.NET has no session of its own: one store serves the whole process.
   public class GxWebSession : IGxSession
   {
      static ConcurrentDictionary<string, string> store = new ConcurrentDictionary<string, string>();

      public void Set( string key, string value )
      {
         store[key] = value;
      }

      public string Get( string key )
      {
         string value;
         return store.TryGetValue(key, out value) ? value : "";
      }
   }

   public interface IGxContext
   {
      int Gx_err { get; set; }
      IGxSession GetSession( );
      void SetSubmitInitialConfig( IGxContext context );
      void CloseConnections( );
      void SetDefaultTheme( string theme );
   }

   public class GxContext : IGxContext
   {
      IGxSession session = new GxWebSession();

      public int Gx_err { get; set; }

      public IGxSession GetSession( )
      {
         return session;
      }

      public void SetSubmitInitialConfig( IGxContext context )
      {
         session = context.GetSession();
      }

      /// <summary>
      /// This stub's body is empty, whereas the GeneXus runtime closes the context's database
      /// connections here.
      /// </summary>
      public void CloseConnections( )
      {
      }

      public void SetDefaultTheme( string theme )
      {
      }
   }
}

namespace GeneXus.Data.NTier {
   public static class DataStoreUtil
   {
      public static void LoadDataStores( IGxContext context )
      {
      }
   }
}

namespace GeneXus.Procedure {
   public abstract class GXProcedure
   {
      protected IGxContext context;
      public bool IsMain;

      public abstract void initialize( );

      public abstract void cleanup( );

      protected void exitApplication( )
      {
      }

      protected WaitCallback PropagateCulture( WaitCallback action )
      {
         CultureInfo culture = Thread.CurrentThread.CurrentCulture;
         return state =>
         {
            Thread.CurrentThread.CurrentCulture = culture;
            action(state);
         };
      }
   }
}

namespace GeneXus.Utils {
   public class GXBaseCollection<T> : List<T>
   {
      public string ToJSonString( bool includeState )
      {
         using ( MemoryStream stream = new MemoryStream() )
         {
            new DataContractJsonSerializer(typeof(List<T>)).WriteObject(stream, new List<T>(this));
            return Encoding.UTF8.GetString(stream.ToArray());
         }
      }
   }

   [DataContract]
   public class GxGenericCollectionItem<T> where T : class, new()
   {
      T item;

      public T sdt
      {
         get { return item ?? (item = new T()); }
      }
   }

   public class GxGenericCollection<T> : List<T>
   {
      public void LoadCollection<TSdt>( GXBaseCollection<TSdt> collection ) where TSdt : class, new()
      {
         foreach ( T item in this )
         {
            collection.Add(((GxGenericCollectionItem<TSdt>)(object)item).sdt);
         }
      }
   }

   public static class GXUtil
   {
      public static void SaveToEventLog( string source, Exception e )
      {
         Console.Error.WriteLine(source + ": " + e);
      }
   }
}

namespace GeneXus.Http {
   public class GxRestService
   {
      protected IGxContext context = new GxContext();
      protected bool RunAsMain = true;

      // This service is not secured: every call is let through.
      protected bool ProcessHeaders( string name )
      {
         return true;
      }

      protected void WebException( Exception e )
      {
         throw new System.ServiceModel.FaultException(e.Message);
      }

      protected void Cleanup( )
      {
      }
   }
}
