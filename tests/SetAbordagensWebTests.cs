/*
 * Checks the service through the session value it writes under one key: a posted list is stored as
 * JSON and replaced by the next post, a null list ends in a WCF fault, and a submit writes into
 * the caller's own session.
 */
using System.ServiceModel;
using System.Threading;
using GeneXus.Application;
using GeneXus.Programs;
using GeneXus.Utils;
using Xunit;

public class SetAbordagensWebTests
{
   /// <summary>
   /// A fresh context reads what the service wrote, because GxWebSession keeps one static store for
   /// the whole process.
   /// </summary>
   static string Stored( )
   {
      return new GxContext().GetSession().Get("acevabd.01");
   }

   static SdtsdtAbordagem_RESTInterface Item( int id, string descricao )
   {
      SdtsdtAbordagem_RESTInterface item = new SdtsdtAbordagem_RESTInterface();
      item.gxTpr_Id = id;
      item.gxTpr_Descricao = descricao;
      return item;
   }

   [Fact]
   public void PostStoresTheListAndALaterPostReplacesIt( )
   {
      new setabordagensweb_services().execute(new GxGenericCollection<SdtsdtAbordagem_RESTInterface> { Item(1, "Visita"), Item(2, "Orientação") });
      // The JSON keeps the data contract's names and Order, so Id comes before Descricao.
      Assert.Equal("[{\"Id\":1,\"Descricao\":\"Visita\"},{\"Id\":2,\"Descricao\":\"Orientação\"}]", Stored());
      new setabordagensweb_services().execute(new GxGenericCollection<SdtsdtAbordagem_RESTInterface>());
      Assert.Equal("[]", Stored());
   }

   [Fact]
   public void NullListEndsInFault( )
   {
      Assert.Throws<FaultException>(() => new setabordagensweb_services().execute(null));
   }

   [Fact]
   public void SubmitStoresInTheCallersSession( )
   {
      GxContext caller = new GxContext();
      string expected = "[{\"Id\":3,\"Descricao\":\"Retorno\"}]";
      new setabordagensweb(caller).executeSubmit(new GXBaseCollection<SdtsdtAbordagem> { new SdtsdtAbordagem { gxTpr_Id = 3, gxTpr_Descricao = "Retorno" } });
      // Polls every 20 ms, up to 250 times (about five seconds), since executeSubmit can return
      // before the value reaches the session.
      for ( int i = 0; i < 250 && caller.GetSession().Get("acevabd.01") != expected; i++ )
      {
         Thread.Sleep(20);
      }
      Assert.Equal(expected, caller.GetSession().Get("acevabd.01"));
   }
}
