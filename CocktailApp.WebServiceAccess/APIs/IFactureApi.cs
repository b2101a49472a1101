/*
 * Refit client for facture records: the list and single reads return ReceiveMessageDTO, ReadBlob
 * hands back the raw response body as a stream, and LignesReadAll reads /facture/lignes/{id} for
 * one codeFacture.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IFactureApi
    {
        [Get("/facture")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/facture/{id}")]
        Task<ReceiveMessageDTO> ReadOne(CancellationToken cancellationToken, [AliasAs("id")] int codeFacture);

        /// <summary>
        /// Refit returns the response content as a stream without buffering it, so the caller owns
        /// the stream and must dispose it.
        /// </summary>
        [Get("/facture/blob/{id}")]
        Task<Stream> ReadBlob(CancellationToken cancellationToken, [AliasAs("id")] int codeFacture);

        [Get("/facture/lignes/{id}")]
        Task<ReceiveMessageDTO> LignesReadAll(CancellationToken cancellationToken, [AliasAs("id")] int codeFacture);
    }
}
