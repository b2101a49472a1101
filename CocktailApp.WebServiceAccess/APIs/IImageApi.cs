/*
 * Refit client for images grouped by a type string, which fills the {type} path segment in every
 * call except ReadDeleted. Lists, metadata and batches come back as ReceiveMessageDTO, while
 * ReadOne returns the raw file as a stream.
 */
using CocktailApp.Model.DataTransferObjects;
using Refit;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace CocktailApp.WebServiceAccess.APIs
{
    public interface IImageApi
    {
        [Get("/image/{type}")]
        Task<ReceiveMessageDTO> ReadAll(CancellationToken cancellationToken, [AliasAs("type")] string typeImage, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/image/{type}/{id}")]
        Task<Stream> ReadOne(CancellationToken cancellationToken, [AliasAs("type")] string typeImage, [AliasAs("id")] int codeFichier);

        /// <summary>
        /// The query template binds nbimg and imgdeb from the two int arguments, and a non-null
        /// timestamp adds tmsact; nombreImage 50 with imageDebut 100 gives nbimg=50&amp;imgdeb=100.
        /// </summary>
        [Get("/image/{type}?nbimg={nbimg}&imgdeb={imgdeb}")]
        Task<ReceiveMessageDTO> ReadPacket(CancellationToken cancellationToken, [AliasAs("type")] string typeImage, [AliasAs("nbimg")] int nombreImage, [AliasAs("imgdeb")] int imageDebut, [AliasAs("tmsact")] string timestampTfr = null);

        [Get("/image/{type}/metadata")]
        Task<ReceiveMessageDTO> ReadAllMetadata(CancellationToken cancellationToken, [AliasAs("type")] string typeImage, [AliasAs("tmsact")] string timestampTfr = null);

        /// <summary>
        /// codesFichiers is inserted into the path as a single URL-encoded string.
        /// </summary>
        [Get("/image/{type}/blob/{ids}")]
        Task<ReceiveMessageDTO> ReadListBlob(CancellationToken cancellationToken, [AliasAs("type")] string typeImage, [AliasAs("ids")] string codesFichiers);

        [Get("/image/deleted")]
        Task<ReceiveMessageDTO> ReadDeleted(CancellationToken cancellationToken, [AliasAs("tmsact")] string timestampTfr = null);
    }
}
