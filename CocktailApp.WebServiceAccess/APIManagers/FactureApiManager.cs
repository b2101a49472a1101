/*
 * Retrieves FactureDTO records and their FactureLigneDTO lines from the web service. Every method
 * builds a Refit IFactureApi client over the CocktailWebservice's HttpClient and passes its
 * CancellationToken. Each one then validates the ReceiveMessageDTO envelope in a fixed order
 * (Erreur flag, hash of Data against Checksum, DataType equal to json) before deserializing Data.
 * ReadBlob differs only in transport: it receives a raw stream and parses the envelope itself
 * before running the same checks. No state is shared between calls, so the methods may be called
 * in any order.
 */
using CocktailApp.Common.Extensions;
using CocktailApp.WebServiceAccess.APIManagers;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.WebServiceAccess.WebService;
using System.Threading.Tasks;
using System.Collections.Generic;
using Newtonsoft.Json;
using Refit;
using System.IO;
using CocktailApp.WebServiceAccess.APIs;

namespace CocktailApp.WebServiceAccess.APIManagers
{
    /// <summary>
    /// Holds only static methods and no instance state; nothing needs constructing.
    /// </summary>
    public class FactureApiManager
    {
        /// <summary>
        /// Returns the typed list built from Data. timestampTfr is forwarded unchanged and defaults
        /// to null, and an empty JSON array yields an empty list.
        /// </summary>
        public static async Task<List<FactureDTO>> ReadAll( CocktailWebservice cocktailWebservice, string timestampTfr = null )
        {
            List<FactureDTO> items = null;
            var api = RestService.For<IFactureApi>( cocktailWebservice.HttpClient );
            ReceiveMessageDTO data;
            try {
                data = await api.ReadAll( cocktailWebservice.CancellationToken, timestampTfr );
                // A successful response can still flag Erreur, and this becomes an exception
                // carrying ErreurMessage without an HTTP code.
                if ( data.Erreur ) { // cette erreur est en plus dans le retour http si status code <> 200
                    throw new CocktailWebserviceException( data.ErreurMessage );
                }
                var checksum = data.Data.SHA256HexString(); // verification du contrôle
                // The comparison lowercases both sides, so "AB12" matches "ab12". A mismatch
                // throws before JSON parsing, with both values in the message.
                if ( checksum.ToLower().Equals( data.Checksum.ToLower() ) ) {
                    // DataType is matched case-insensitively against json; any other type throws
                    // with its value in the message.
                    if ( data.DataType.ToLower().Equals( "json" ) ) { items = JsonConvert.DeserializeObject<List<FactureDTO>>( data.Data ); }
                    else {throw new CocktailWebserviceException( "Type données non implémenté : " + data.DataType );}
                }
                else { throw new CocktailWebserviceException( "Contrôle de données incorrect : " + checksum + " <> " + data.Checksum ); }
            }
            catch ( ApiException ex ) { // les erreurs http sont retournées en exception
                // Refit raises ApiException for a non-success status, and the server's envelope is
                // read back from its body.
                data = await ex.GetContentAsAsync<ReceiveMessageDTO>();
                // Without an envelope only the Refit message is reported; otherwise the server's
                // HTTP code and message are passed on.
                if ( data == null ) { throw new CocktailWebserviceException( ex.Message ); }
                throw new CocktailWebserviceException( data.ErreurHTTP, data.ErreurMessage );
            }
            catch (  JsonReaderException ex ) {
                // Malformed JSON in Data arrives here and is rewrapped with the parser's message.
                throw new CocktailWebserviceException( "Retour Webservice au format incorrect. Message : " + ex.Message );
            }
            return items;
        }

        /// <summary>
        /// codeFacture selects one record, and Data is deserialized as a single object rather than
        /// a list.
        /// </summary>
        public static async Task<FactureDTO> ReadOne( CocktailWebservice cocktailWebservice, int codeFacture )
        {
            FactureDTO item = null;
            var api = RestService.For<IFactureApi>( cocktailWebservice.HttpClient );
            ReceiveMessageDTO data;
            try {
                data = await api.ReadOne( cocktailWebservice.CancellationToken, codeFacture );
                if ( data.Erreur ) { // cette erreur est en plus dans le retour http si status code <> 200
                    throw new CocktailWebserviceException( data.ErreurMessage );
                }
                var checksum = data.Data.SHA256HexString(); // verification du contrôle
                if ( checksum.ToLower().Equals( data.Checksum.ToLower() ) ) {
                    // Data must hold one JSON object; an array would not map onto FactureDTO.
                    if ( data.DataType.ToLower().Equals( "json" ) ) { item = JsonConvert.DeserializeObject<FactureDTO>( data.Data ); }
                    else {throw new CocktailWebserviceException( "Type données non implémenté : " + data.DataType );}
                }
                else { throw new CocktailWebserviceException( "Contrôle de données incorrect : " + checksum + " <> " + data.Checksum ); }
            }
            catch ( ApiException ex ) { // les erreurs http sont retournées en exception
                data = await ex.GetContentAsAsync<ReceiveMessageDTO>();
                if ( data == null ) { throw new CocktailWebserviceException( ex.Message ); }
                throw new CocktailWebserviceException( data.ErreurHTTP, data.ErreurMessage );
            }
            catch (  JsonReaderException ex ) {
                throw new CocktailWebserviceException( "Retour Webservice au format incorrect. Message : " + ex.Message );
            }
            return item;
        }

        /// <summary>
        /// Returns the same kind of FactureDTO as ReadOne, but the envelope arrives as a raw
        /// stream. This method buffers and parses that stream itself with Newtonsoft instead of
        /// letting Refit deserialize it.
        /// </summary>
        public static async Task<FactureDTO> ReadBlob( CocktailWebservice cocktailWebservice, int codeFacture )
        {
            FactureDTO item = null;
            var api = RestService.For<IFactureApi>( cocktailWebservice.HttpClient );
            ReceiveMessageDTO data;
            try {
                var streamdata = await api.ReadBlob( cocktailWebservice.CancellationToken, codeFacture );
                // A default serializer is created, so no custom Newtonsoft settings apply to the
                // envelope.
                var serializer = JsonSerializer.Create();
                using(var stream = new MemoryStream()) {
                    // The whole body is copied into memory in 1024-byte chunks, and the copy stops
                    // if the shared token is cancelled.
                    await streamdata.CopyToAsync( stream, 1024, cocktailWebservice.CancellationToken);
                    // The copy leaves the position at the end. Without rewinding, the reader would
                    // find no content and Deserialize would return null instead of an envelope.
                    stream.Seek(0, SeekOrigin.Begin);
                    using(var sr = new StreamReader( stream )) {
                        // Malformed JSON in the body raises JsonReaderException here, which the
                        // handler at the end of the method catches.
                        using(var jtr = new JsonTextReader( sr )) {
                            data = serializer.Deserialize<ReceiveMessageDTO>(jtr);
                        }
                    }
                }

                // From here on, the checks are the same as in ReadOne, applied to the envelope
                // parsed above.
                if ( data.Erreur ) { // cette erreur est en plus dans le retour http si status code <> 200
                    throw new CocktailWebserviceException( data.ErreurMessage );
                }
                // The hash is computed over the Data string inside the envelope, not over the raw
                // stream.
                var checksum = data.Data.SHA256HexString(); // verification du contrôle
                if ( checksum.ToLower().Equals( data.Checksum.ToLower() ) ) {
                    if ( data.DataType.ToLower().Equals( "json" ) ) { item = JsonConvert.DeserializeObject<FactureDTO>( data.Data ); }
                    else {throw new CocktailWebserviceException( "Type données non implémenté : " + data.DataType );}
                }
                else { throw new CocktailWebserviceException( "Contrôle de données incorrect : " + checksum + " <> " + data.Checksum ); }
            }
            catch ( ApiException ex ) { // les erreurs http sont retournées en exception
                // Non-success statuses still surface from Refit as ApiException, so the error
                // envelope is read from its body as in the other methods.
                data = await ex.GetContentAsAsync<ReceiveMessageDTO>();
                if ( data == null ) { throw new CocktailWebserviceException( ex.Message ); }
                throw new CocktailWebserviceException( data.ErreurHTTP, data.ErreurMessage );
            }
            catch (  JsonReaderException ex ) {
                // Covers bad JSON both in the streamed envelope and in its Data field.
                throw new CocktailWebserviceException( "Retour Webservice au format incorrect. Message : " + ex.Message );
            }
            return item;
        }
        /// <summary>
        /// Returns the lines belonging to one facture, selected by codeFacture. Unlike ReadAll it
        /// takes no timestampTfr, and each line is typed as FactureLigneDTO.
        /// </summary>
        public static async Task<List<FactureLigneDTO>> LignesReadAll( CocktailWebservice cocktailWebservice, int codeFacture )
        {
            List<FactureLigneDTO> items = null;
            var api = RestService.For<IFactureApi>( cocktailWebservice.HttpClient );
            ReceiveMessageDTO data;
            try {
                data = await api.LignesReadAll( cocktailWebservice.CancellationToken, codeFacture );
                if ( data.Erreur ) { // cette erreur est en plus dans le retour http si status code <> 200
                    throw new CocktailWebserviceException( data.ErreurMessage );
                }
                var checksum = data.Data.SHA256HexString(); // verification du contrôle
                if ( checksum.ToLower().Equals( data.Checksum.ToLower() ) ) {
                    // An empty JSON array gives an empty list, while the literal null gives a null
                    // result.
                    if ( data.DataType.ToLower().Equals( "json" ) ) { items = JsonConvert.DeserializeObject<List<FactureLigneDTO>>( data.Data ); }
                    else {throw new CocktailWebserviceException( "Type données non implémenté : " + data.DataType );}
                }
                else { throw new CocktailWebserviceException( "Contrôle de données incorrect : " + checksum + " <> " + data.Checksum ); }
            }
            catch ( ApiException ex ) { // les erreurs http sont retournées en exception
                // The error body is read back as the same envelope type that successful calls
                // return.
                data = await ex.GetContentAsAsync<ReceiveMessageDTO>();
                if ( data == null ) { throw new CocktailWebserviceException( ex.Message ); }
                throw new CocktailWebserviceException( data.ErreurHTTP, data.ErreurMessage );
            }
            catch (  JsonReaderException ex ) {
                // Malformed line data is rewrapped with the parser's message, like every other
                // method here.
                throw new CocktailWebserviceException( "Retour Webservice au format incorrect. Message : " + ex.Message );
            }
            return items;
        }

    }
}
