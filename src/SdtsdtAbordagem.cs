/*
 * Defines a data-contract record with an integer Id and a string Descricao, and a REST wrapper
 * with the same contract names and order, so both serialize to the same JSON.
 */
using System.Runtime.Serialization;
using GeneXus.Utils;

namespace GeneXus.Programs {
   [DataContract]
   public class SdtsdtAbordagem
   {
      [DataMember(Name = "Id", Order = 0)]
      public int gxTpr_Id { get; set; }

      [DataMember(Name = "Descricao", Order = 1)]
      public string gxTpr_Descricao { get; set; }
   }

   [DataContract]
   public class SdtsdtAbordagem_RESTInterface : GxGenericCollectionItem<SdtsdtAbordagem>
   {
      /// <summary>
      /// The wrapper has no fields of its own: each property reads and writes the record returned
      /// by sdt.
      /// </summary>
      [DataMember(Name = "Id", Order = 0)]
      public int gxTpr_Id
      {
         get { return sdt.gxTpr_Id; }
         set { sdt.gxTpr_Id = value; }
      }

      [DataMember(Name = "Descricao", Order = 1)]
      public string gxTpr_Descricao
      {
         get { return sdt.gxTpr_Descricao; }
         set { sdt.gxTpr_Descricao = value; }
      }
   }

}
