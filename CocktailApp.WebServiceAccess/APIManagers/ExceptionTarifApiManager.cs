/*
 * Reads ExceptionTarifDTO data from the web service through a Refit IExceptionTarifApi client
 * created per call on the CocktailWebservice's HttpClient, with its CancellationToken passed to
 * every request. Each method takes the same route: fetch the ReceiveMessageDTO envelope, stop on
 * Erreur, check the hash of Data against Checksum, require the json data type, and only then
 * deserialize. Failures along that route are rethrown as CocktailWebserviceException. No state is
 * shared, so calls are independent.
 */
using Refit;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using CocktailApp.WebServiceAccess.APIs;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.WebServiceAccess.WebService;
using CocktailApp.Common.Extensions;

namespace CocktailApp.WebServiceAccess.APIManagers
{
    public static class ExceptionTarifApiManager
    {
        /// <summary>
        /// Gets the full typed list. timestampTfr is forwarded unchanged and defaults to null.
        /// </summary>
        public static async Task<List<ExceptionTarifDTO>> ReadAll( CocktailWebservice cocktailWebservice, string timestampTfr = null )
        {
            List<ExceptionTarifDTO> items = null;
            // The client wraps the caller's HttpClient, so its configuration is shared rather than
            // set here.
            var api = RestService.For<IExceptionTarifApi>( cocktailWebservice.HttpClient );
            ReceiveMessageDTO data;
            try {
                data = await api.ReadAll( cocktailWebservice.CancellationToken, timestampTfr );
                // A 200 response can still flag Erreur, and this branch turns that into an
                // exception with ErreurMessage only.
                if ( data.Erreur ) { // cette erreur est en plus dans le retour http si status code <> 200
                    throw new CocktailWebserviceException( data.ErreurMessage );
                }
                // Both digests are lowercased before the comparison, so "FF00" and "ff00" compare
                // equal. A single differing digit throws, with the computed and received values in
                // the message.
                var checksum = data.Data.SHA256HexString(); // verification du contrôle
                if ( checksum.ToLower().Equals( data.Checksum.ToLower() ) ) {
                    // Only json is handled, compared case-insensitively; any other DataType throws
                    // with its value in the message.
                    if ( data.DataType.ToLower().Equals( "json" ) ) { items = JsonConvert.DeserializeObject<List<ExceptionTarifDTO>>( data.Data ); }
                    else {throw new CocktailWebserviceException( "Type données non implémenté : " + data.DataType );}
                }
                else { throw new CocktailWebserviceException( "Contrôle de données incorrect : " + checksum + " <> " + data.Checksum ); }
            }
            catch ( ApiException ex ) { // les erreurs http sont retournées en exception
                // A non-success status surfaces from Refit as ApiException, whose body is read
                // back as the server's envelope.
                data = await ex.GetContentAsAsync<ReceiveMessageDTO>();
                if ( data == null ) { throw new CocktailWebserviceException( ex.Message ); }
                // When the envelope is present, both its HTTP code and its message reach the
                // caller.
                throw new CocktailWebserviceException( data.ErreurHTTP, data.ErreurMessage );
            }
            catch (  JsonReaderException ex ) {
                // Malformed JSON in Data is rewrapped here with the parser's message.
                throw new CocktailWebserviceException( "Retour Webservice au format incorrect. Message : " + ex.Message );
            }
            return items;
        }

        /// <summary>
        /// Returns untyped entries. Newtonsoft turns objects into JObject and integers into long,
        /// so callers convert each element themselves.
        /// </summary>
        public static async Task<List<object>> ReadDeleted( CocktailWebservice cocktailWebservice, string timestampTfr = null )
        {
            List<object> items = null;
            var api = RestService.For<IExceptionTarifApi>( cocktailWebservice.HttpClient );
            ReceiveMessageDTO data;
            try {
                data = await api.ReadDeleted( cocktailWebservice.CancellationToken, timestampTfr );
                if ( data.Erreur ) { // cette erreur est en plus dans le retour http si status code <> 200
                    throw new CocktailWebserviceException( data.ErreurMessage );
                }
                var checksum = data.Data.SHA256HexString(); // verification du contrôle
                if ( checksum.ToLower().Equals( data.Checksum.ToLower() ) ) {
                    // No DTO mapping is applied, so any well-formed JSON array is accepted.
                    if ( data.DataType.ToLower().Equals( "json" ) ) { items = JsonConvert.DeserializeObject<List<object>>( data.Data ); }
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
            return items;
        }

        /// <summary>
        /// codeExceptionTarif selects one record. The envelope checks match ReadAll, but Data is
        /// read as a single object.
        /// </summary>
        public static async Task<ExceptionTarifDTO> ReadOne( CocktailWebservice cocktailWebservice, int codeExceptionTarif )
        {
            ExceptionTarifDTO item = null;
            var api = RestService.For<IExceptionTarifApi>( cocktailWebservice.HttpClient );
            ReceiveMessageDTO data;
            try {
                data = await api.ReadOne( cocktailWebservice.CancellationToken, codeExceptionTarif );
                if ( data.Erreur ) { // cette erreur est en plus dans le retour http si status code <> 200
                    throw new CocktailWebserviceException( data.ErreurMessage );
                }
                var checksum = data.Data.SHA256HexString(); // verification du contrôle
                if ( checksum.ToLower().Equals( data.Checksum.ToLower() ) ) {
                    // A JSON array in Data would not map onto ExceptionTarifDTO; one object is
                    // expected.
                    if ( data.DataType.ToLower().Equals( "json" ) ) { item = JsonConvert.DeserializeObject<ExceptionTarifDTO>( data.Data ); }
                    else {throw new CocktailWebserviceException( "Type données non implémenté : " + data.DataType );}
                }
                else { throw new CocktailWebserviceException( "Contrôle de données incorrect : " + checksum + " <> " + data.Checksum ); }
            }
            catch ( ApiException ex ) { // les erreurs http sont retournées en exception
                data = await ex.GetContentAsAsync<ReceiveMessageDTO>();
                // With no envelope in the error body, only the Refit message is available to
                // report.
                if ( data == null ) { throw new CocktailWebserviceException( ex.Message ); }
                throw new CocktailWebserviceException( data.ErreurHTTP, data.ErreurMessage );
            }
            catch (  JsonReaderException ex ) {
                throw new CocktailWebserviceException( "Retour Webservice au format incorrect. Message : " + ex.Message );
            }
            return item;
        }
    }
}
