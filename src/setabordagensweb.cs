/*
 * Stores a collection of abordagem records in the caller's web session as JSON text. A REST
 * endpoint receives the records in a POST body, copies them from their REST form into the business
 * collection, and passes them to the procedure class. The procedure serializes the collection
 * under a fixed session key. It can also run on a thread-pool thread through executeSubmit, using
 * a new instance configured from the caller's context. Each run ends with cleanup, which closes
 * connections only when the instance created its own context.
 */
using System;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Http;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
using System.Threading;

namespace GeneXus.Programs {
   [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
   [System.ServiceModel.ServiceContract(Namespace = "GeneXus.Programs.setabordagensweb_services")]
   [System.ServiceModel.ServiceBehavior(ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple)]
   public class setabordagensweb_services : GxRestService {
      [System.ServiceModel.OperationContract]
      [System.ServiceModel.Web.WebInvoke(Method = "POST", BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped, ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json, UriTemplate = "/")]
      public void execute( GxGenericCollection<SdtsdtAbordagem_RESTInterface> sdtAbordagens )
      {
         try
         {
            // The procedure runs only when header processing returns true; otherwise the call
            // returns without touching the session.
            if ( ProcessHeaders("setabordagensweb") )
            {
               setabordagensweb worker = new setabordagensweb(context) ;
               worker.IsMain = RunAsMain ;
               GXBaseCollection<SdtsdtAbordagem> gxbaseCollection_sdtabordagens = new GXBaseCollection<SdtsdtAbordagem>();
               // The procedure accepts only the business collection type, so each REST item is
               // loaded into a new collection first.
               sdtAbordagens.LoadCollection<SdtsdtAbordagem>( gxbaseCollection_sdtabordagens);
               worker.execute(gxbaseCollection_sdtabordagens );
               worker.cleanup( );
            }
         }
         catch ( Exception e )
         {
            WebException(e) ;
         }
         finally
         {
            Cleanup();
         }
      }

   }

   public class setabordagensweb : GXProcedure
   {
      public setabordagensweb( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      /// <summary>
      /// This constructor shares the caller's context, so IsMain is false and cleanup leaves the
      /// caller's connections open.
      /// </summary>
      public setabordagensweb( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void release( )
      {
      }

      public void execute( GXBaseCollection<SdtsdtAbordagem> aP0_sdtAbordagens )
      {
         this.AV8sdtAbordagens = aP0_sdtAbordagens;
         initialize();
         executePrivate();
      }

      public void executeSubmit( GXBaseCollection<SdtsdtAbordagem> aP0_sdtAbordagens )
      {
         setabordagensweb objsetabordagensweb;
         objsetabordagensweb = new setabordagensweb();
         objsetabordagensweb.AV8sdtAbordagens = aP0_sdtAbordagens;
         // The copy has its own context built by the parameterless constructor, with settings
         // taken from this one, so the queued work does not run on the caller's instance.
         objsetabordagensweb.context.SetSubmitInitialConfig(context);
         objsetabordagensweb.initialize();
         ThreadPool.QueueUserWorkItem(PropagateCulture(new WaitCallback(executePrivateCatch)), objsetabordagensweb);
      }

      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((setabordagensweb)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
             GXUtil.SaveToEventLog("WebDes", e);
             throw e;
         }
      }

      private void executePrivate( )
      {
         // This reads the session obtained in initialize, so initialize must run before
         // executePrivate.
         AV9websession.Set("acevabd.01", AV8sdtAbordagens.ToJSonString(false));
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         AV9websession = context.GetSession();
         // Resets the context's error code before each run.
         context.Gx_err = 0;
      }

      private IGxSession AV9websession ;
      private GXBaseCollection<SdtsdtAbordagem> AV8sdtAbordagens ;
   }

}
