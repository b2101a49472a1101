/*
 * Reads RemiseQuantitativeCumul records through a Refit client for IRemiseQuantitativeCumulApi,
 * built on the CocktailWebservice's HttpClient and forwarding its CancellationToken. ReadAll and
 * ReadDeleted send an optional timestampTfr, and ReadOne sends codeRemiseQuantitativeCumul. Each
 * method checks the Erreur flag, compares the SHA256HexString of Data with Checksum ignoring case,
 * and deserializes Data with Json.NET when DataType is json. On ApiException the error body is
 * read inside an inner try, so a body that cannot be read also ends in a
 * CocktailWebserviceException prefixed "Retour Webservice au format incorrect" rather than
 * escaping.
 */
using Newtonsoft.Json;
using Refit;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CocktailApp.WebServiceAccess.APIs;
using CocktailApp.WebServiceAccess.WebService;
using CocktailApp.Model.DataTransferObjects;
using CocktailApp.Common.Extensions;
namespace CocktailApp.WebServiceAccess.APIManagers
{
    public static class RemiseQuantitativeCumulApiManager
    {
      /// <summary>
      /// Returns the parsed list after the Erreur, checksum and DataType checks, in that order. The
      /// first failing check throws and the later checks are skipped.
      /// </summary>
      public static async Task<List<RemiseQuantitativeCumulDTO>> ReadAll(CocktailWebservice cocktailWebservice, string timestampTfr = null)
      {
        List<RemiseQuantitativeCumulDTO> items = null;
        IRemiseQuantitativeCumulApi api = RestService.For<IRemiseQuantitativeCumulApi>(cocktailWebservice.HttpClient);
        ReceiveMessageDTO receiveMessageDTO;
        try
        {
          // timestampTfr is forwarded as is, including null when the caller omits it.
          receiveMessageDTO = await api.ReadAll(cocktailWebservice.CancellationToken, timestampTfr);
          if (receiveMessageDTO.Erreur)
              throw new CocktailWebserviceException(receiveMessageDTO.ErreurMessage);
          
          string sha256HexString = receiveMessageDTO.Data.SHA256HexString();
          // The comparison ignores letter case. A mismatch message lists the computed and received
          // values separated by " <> ".
          if (sha256HexString.ToLower().Equals(receiveMessageDTO.Checksum.ToLower()))
          {
              // Only "json" in any letter case is supported, and other DataType values throw
              // before Data is parsed.
              if (receiveMessageDTO.DataType.ToLower().Equals("json"))
                items = JsonConvert.DeserializeObject<List<RemiseQuantitativeCumulDTO>>(receiveMessageDTO.Data);
                else
                    throw new CocktailWebserviceException("Type données non implémenté : " + receiveMessageDTO.DataType);
            }
          else
                throw new CocktailWebserviceException("Contrôle de données incorrect : " + sha256HexString + " <> " + receiveMessageDTO.Checksum);
        }
        catch (ApiException ex)
        {
          // This inner try catches any exception raised while reading the error body, including a
          // JSON parsing failure, and treats it the same as an empty reply.
          try
          {
            receiveMessageDTO = await ex.GetContentAsAsync<ReceiveMessageDTO>();
          }
          catch (Exception)
          {
            receiveMessageDTO = null;
          }
          // An unreadable body and a null body both end here with the prefix also used for
          // malformed Data, followed by Refit's message.
          if (receiveMessageDTO == null)
            throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + ex.Message);
          // A readable body supplies the server's HTTP error code and message to the exception.
          throw new CocktailWebserviceException(receiveMessageDTO.ErreurHTTP, receiveMessageDTO.ErreurMessage);
        }
        catch (JsonReaderException ex)
        {
          // This handler covers parsing of Data inside the try block. It does not see exceptions
          // raised in the ApiException handler above.
          throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + ex.Message);
        }
        // The result can be null only when Data is the JSON literal null.
        return items;
      }

      public static async Task<List<object>> ReadDeleted(CocktailWebservice cocktailWebservice, string timestampTfr = null)
      {
        List<object> items = null;
        IRemiseQuantitativeCumulApi api = RestService.For<IRemiseQuantitativeCumulApi>(cocktailWebservice.HttpClient);
        ReceiveMessageDTO receiveMessageDTO;
        try
        {
          // ReadDeleted applies the same three checks to the reply from api.ReadDeleted.
          receiveMessageDTO = await api.ReadDeleted(cocktailWebservice.CancellationToken, timestampTfr);
          if (receiveMessageDTO.Erreur)
              throw new CocktailWebserviceException(receiveMessageDTO.ErreurMessage);
          
          string sha256HexString = receiveMessageDTO.Data.SHA256HexString();
          if (sha256HexString.ToLower().Equals(receiveMessageDTO.Checksum.ToLower()))
          {
              // Elements come back as Json.NET's untyped values, such as JObject for objects, so
              // callers must convert them.
              if (receiveMessageDTO.DataType.ToLower().Equals("json"))
                items = JsonConvert.DeserializeObject<List<object>>(receiveMessageDTO.Data);
                else
                    throw new CocktailWebserviceException("Type données non implémenté : " + receiveMessageDTO.DataType);
            }
          else
                throw new CocktailWebserviceException("Contrôle de données incorrect : " + sha256HexString + " <> " + receiveMessageDTO.Checksum);
        }
        catch (ApiException ex)
        {
          // As in ReadAll, a failed read of the error body counts as no body at all.
          try
          {
            receiveMessageDTO = await ex.GetContentAsAsync<ReceiveMessageDTO>();
          }
          catch (Exception)
          {
            receiveMessageDTO = null;
          }
          if (receiveMessageDTO == null)
            throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + ex.Message);
          throw new CocktailWebserviceException(receiveMessageDTO.ErreurHTTP, receiveMessageDTO.ErreurMessage);
        }
        catch (JsonReaderException ex)
        {
          throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + ex.Message);
        }
        return items;
      }
      public static async Task<RemiseQuantitativeCumulDTO> ReadOne(CocktailWebservice cocktailWebservice, int codeRemiseQuantitativeCumul)
      {
        RemiseQuantitativeCumulDTO item = null;
        IRemiseQuantitativeCumulApi api = RestService.For<IRemiseQuantitativeCumulApi>(cocktailWebservice.HttpClient);
        ReceiveMessageDTO receiveMessageDTO;
        try
        {
          // codeRemiseQuantitativeCumul is sent unchanged, and Data must then hold one JSON
          // object.
          receiveMessageDTO = await api.ReadOne(cocktailWebservice.CancellationToken, codeRemiseQuantitativeCumul);
          if (receiveMessageDTO.Erreur)
              throw new CocktailWebserviceException(receiveMessageDTO.ErreurMessage);
          
          string sha256HexString = receiveMessageDTO.Data.SHA256HexString();
          if (sha256HexString.ToLower().Equals(receiveMessageDTO.Checksum.ToLower()))
          {
              if (receiveMessageDTO.DataType.ToLower().Equals("json"))
                item = JsonConvert.DeserializeObject<RemiseQuantitativeCumulDTO>(receiveMessageDTO.Data);
                else
                    throw new CocktailWebserviceException("Type données non implémenté : " + receiveMessageDTO.DataType);
            }
          else
                throw new CocktailWebserviceException("Contrôle de données incorrect : " + sha256HexString + " <> " + receiveMessageDTO.Checksum);
        }
        catch (ApiException ex)
        {
          // The guarded read here means that a non-JSON error page still produces a
          // CocktailWebserviceException.
          try
          {
            receiveMessageDTO = await ex.GetContentAsAsync<ReceiveMessageDTO>();
          }
          catch (Exception)
          {
            receiveMessageDTO = null;
          }
          if (receiveMessageDTO == null)
            throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + ex.Message);
          throw new CocktailWebserviceException(receiveMessageDTO.ErreurHTTP, receiveMessageDTO.ErreurMessage);
        }
        catch (JsonReaderException ex)
        {
          throw new CocktailWebserviceException("Retour Webservice au format incorrect. Message : " + ex.Message);
        }
        // The result is null only when Data held the JSON literal null.
        return item;
      }
    }
}
