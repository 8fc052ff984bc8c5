/*
 * Stateless helpers for dates, enum descriptions, check-digit validation by weighted sums modulo
 * 11, bit-flag decomposition, digit filtering, LINQ IN filters on ObjectQuery,
 * dictionary-to-ExpandoObject conversion, exception message flattening and object cloning. Apart
 * from the public format strings on Util, the members share no state, and each method works only
 * from its arguments. GetFlags feeds GetFlagsToString and GetFlagsToBoolean, and SetFlag sums
 * flags back into one code. The digit filters exist twice: as instance methods on Util and as
 * string extensions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Objects;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Garrevan.PO.Common
{
    public static class Utils
    {
        /// <summary>
        /// Null means the current local time. Returns true on day 15 and on the last day of the
        /// month, e.g. day 30 of a 30-day month or day 28 of a 28-day February.
        /// </summary>
        public static bool Dia15ouUlitmoDiaDoMes(DateTime? dateTime = null)
        {
            DateTime _dateTime = !dateTime.HasValue ? DateTime.Now : Convert.ToDateTime(dateTime);
            if (_dateTime.Day == 15 || _dateTime.Day == DateTime.DaysInMonth(_dateTime.Year, _dateTime.Month))
                return true;
            return false;
        }

        /// <summary>
        /// Converte valores do Enum para String (Ex. (Nome).getEnumDescription() )
        /// </summary>
        /// <param name="value">Enum</param>
        /// <returns>String</returns>
        public static string GetEnumDescription(Enum value)
        {
            // The enum value's name is looked up as a field, so it must name a declared member.
            // The first DescriptionAttribute wins, and without one the name itself is returned.
            object[] attributes = value.GetType().
            GetField(value.ToString()).
            GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
                return (attributes[0] as DescriptionAttribute).Description;
            return value.ToString();
        }
    }

    public sealed class Util
    {
        #region Propriedades Constantes

        /// <summary>
        /// The date and time strings are for DateTime.ToString. The masked ones are for
        /// String.Format with a number, e.g. String.Format(CPF, 12345678901) gives
        /// "123.456.789-01".
        /// </summary>
        public static string DATA = @"dd/MM/yyyy";
        public static string DATA_AAAAMMDD = @"yyyyMMdd";
        public static string HORA_MINUTO = @"HH:mm";
        public static string HORA_MINUTO_SEGUNDO_CONCAT = @"HHmmss";
        public static string HORA_MINUTO_SEGUNDO = @"HH:mm:ss";
        public static string DATA_HORA_MINUTO = @"dd/MM/yyyy HH:mm";
        public static string DATA_HORA_MINUTO_SEGUNDO = @"dd/MM/yyyy HH:mm:ss";

        public static string CPF = "{0:000\\.000\\.000\\-00}";
        public static String CNPJ = "{0:00\\.000\\.000\\/0000\\-00}";
        public static String RG = "{0:00\\.000\\.000\\-0}";

        public enum Banco
        {
            Unibanco = 409,
            Garrevan = 341
        }

        #endregion

        /// <summary>
        /// Instance method, unlike most of Util. ASCII encoding turns non-ASCII characters into
        /// '?', so they drop out with every other non-digit: "12.3-a" gives "123", and null or
        /// empty gives "".
        /// </summary>
        public string SomenteNumerosInt(string conteudo)
        {
            string ret = "";
            if (!String.IsNullOrEmpty(conteudo))
            {
                Byte[] asciiBytes = Encoding.ASCII.GetBytes(conteudo);
                foreach (byte b in asciiBytes)
                {
                    // Bytes 48 to 57 are the ASCII digits '0' to '9'.
                    if ((b > 47 && b < 58))
                        ret += Convert.ToChar(b).ToString();
                }
            }
            return ret;
        }

        public static string GetLocalIPAddress()
        {
            try
            {
                String ipAdress = String.Empty;
                // The host's own name is resolved and the loop keeps overwriting, so the last IPv4
                // (InterNetwork) address in the list is returned. The result is "" when there is
                // none or when resolution throws.
                IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
                foreach (IPAddress ip in host.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        ipAdress = ip.ToString();
                    }
                }
                return ipAdress;
            }
            catch (Exception)
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Like SomenteNumerosInt, but also keeps '+', ',', '-' and '.' (bytes 43 to 46), so "R$
        /// -1.234,50" gives "-1.234,50".
        /// </summary>
        public string SomenteNumerosDec(string conteudo)
        {
            string ret = "";
            if (!String.IsNullOrEmpty(conteudo))
            {
                Byte[] asciiBytes = Encoding.ASCII.GetBytes(conteudo);
                foreach (byte b in asciiBytes)
                {
                    if ((b > 47 && b < 58) || b == 43 || b == 44 || b == 45 || b == 46)
                        ret += Convert.ToChar(b).ToString();
                }
            }
            return ret;
        }

        /// <summary>
        /// Verifica se o CNPJ é valido
        /// </summary>
        public static bool ValidaCnpj(string cnpj)
        {
            if (cnpj == "60701190194464") {
                Console.Write("ok");
            }
            
            // Weights for the first and the second check digit.
            int[] multiplicador1 = new int[12] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multiplicador2 = new int[13] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };

            // Only '.', '-' and '/' are removed, so any other non-digit makes int.Parse throw
            // FormatException. Padding to 14 with zeros lets a number written without its leading
            // zeros still be checked.
            cnpj = cnpj.Trim();
            cnpj = cnpj.Replace(".", "").Replace("-", "").Replace("/", "");        
            cnpj = cnpj.PadLeft(14, '0');

            int soma;
            int resto;

            string digito;
            string tempCnpj = cnpj.Substring(0, 12);
            soma = 0;

            // First check digit: the weighted sum of the first 12 digits is taken modulo 11.
            // Remainders 0 and 1 give 0 and others give 11 minus the remainder, e.g. sum 295 → 295
            // % 11 = 9 → digit 2.
            for (int i = 0; i < 12; i++)
            {
                soma += int.Parse(tempCnpj[i].ToString()) * multiplicador1[i];
            }

            resto = (soma % 11);
            if (resto < 2)
            {
                resto = 0;
            }
            else
            {
                resto = 11 - resto;
            }

            digito = resto.ToString();
            tempCnpj = tempCnpj + digito;
            soma = 0;
            // The second check digit repeats the rule over the 12 digits plus the first check
            // digit, with weights starting one higher.
            for (int i = 0; i < 13; i++)
            {
                soma += int.Parse(tempCnpj[i].ToString()) * multiplicador2[i];
            }

            resto = (soma % 11);
            if (resto < 2)
            {
                resto = 0;
            }
            else
            {
                resto = 11 - resto;
            }

            digito = digito + resto;

            // The cleaned number must end with both computed digits, in order.
            return cnpj.EndsWith(digito);
        }

        public static bool ValidaCpfCnpj(string cpf)
        {
            // Separates the two formats only: text containing '/' gives false and everything else
            // gives true, empty text included; null throws.
            if (cpf.Contains("/"))
                return false;
            return true;
        }

        public static bool ValidaCpf(string cpf)
        {
            // Same scheme as ValidaCnpj on 9 digits with weights 10 to 2, then on 10 digits with
            // weights 11 to 2.
            int[] multiplicador1 = new int[9] { 10, 9, 8, 7, 6, 5, 4, 3, 2 };
            int[] multiplicador2 = new int[10] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 };

            cpf = cpf.Trim();
            cpf = cpf.Replace(".", "").Replace("-", "");
            cpf = cpf.PadLeft(11, '0');

            // Step 1 - Calculate 1st digit verifier
            string tempCpf;
            string digito;
            int soma;
            int resto;
            tempCpf = cpf.Substring(0, 9);
            soma = 0;

            // Worked example: the digits 5,2,9,9,8,2,2,4,7 weighted 10 down to 2 sum to 295; 295 %
            // 11 = 9, so the first check digit is 11 - 9 = 2.
            for (int i = 0; i < 9; i++)
            {
                soma += int.Parse(tempCpf[i].ToString()) * multiplicador1[i];
            }
            resto = (soma % 11);
            if (resto < 2)
            {
                resto = 0;
            }
            else
            {
                resto = 11 - resto;
            }

            digito = resto.ToString();
            tempCpf = tempCpf + digito;

            // Step 2 - Calculate second digit verifier
            soma = 0;
            // Continuing the example, with 2 appended the weights 11 to 2 give 347; 347 % 11 = 6,
            // so the second digit is 5 and the number must end in "25".
            for (int i = 0; i < 10; i++)
            {
                soma += int.Parse(tempCpf[i].ToString()) * multiplicador2[i];
            }
            resto = (soma % 11);
            if (resto < 2)
            {
                resto = 0;
            }
            else
            {
                resto = 11 - resto;
            }

            digito = digito + resto.ToString();

            return cpf.EndsWith(digito);
        }

        public static bool ValidaPis(string pis)
        {
            int[] multiplicador = new int[10] { 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 };
            // The length test runs on the trimmed text before '-' and '.' are removed, so only
            // 11-character text passes, separators included.
            if (pis.Trim().Length != 11)
                return false;
            pis = pis.Trim();
            pis = pis.Replace("-", "").Replace(".", "").PadLeft(11, '0');
            int soma = 0;
            // Weighted sum of the first ten digits. The single check digit follows the same
            // remainder rule and must be the last character.
            for (int i = 0; i < 10; i++)
                soma += int.Parse(pis[i].ToString()) * multiplicador[i];
            int resto = soma % 11;
            if (resto < 2)
                resto = 0;
            else resto = 11 - resto;
            return pis.EndsWith(resto.ToString());
        }

        /// <summary>
        /// Splits a code into its powers of two in ascending order: 13 yields 8, then 4, then 1,
        /// reversed to [1, 4, 8]. Zero or a negative code gives an empty list.
        /// </summary>
        public static List<long> GetFlags(long CodeFlag)
        {
            List<long> arrFlags = new List<long>();
            try
            {
                
                while (CodeFlag > 0)
                {
                    // Buscar o valor da chave
                    long keyTemp = 1;
                    // Finds the largest power of two not above what remains of the code.
                    while ((keyTemp * 2) <= CodeFlag)
                        keyTemp = keyTemp * 2;

                    arrFlags.Add(keyTemp);
                    CodeFlag -= keyTemp;
                }

                arrFlags.Reverse();
            }
            catch
            {
                arrFlags = null;
            }

            return arrFlags;
        }

        /// <summary>
        /// One character per bit from the lowest up, stopping at the highest power of two not above
        /// the code: 13 gives "1011" (bits 1, 2, 4, 8). The do-while yields at least one character,
        /// so 0 gives "0".
        /// </summary>
        public static string GetFlagsToString(long CodeFlag)
        {
            List<long> arrFlags = GetFlags(CodeFlag);
            long flag = 1;
            string FlagBoleano = "";

            do
            {
                FlagBoleano += arrFlags.Exists(nn => nn == flag) ? "1" : "0";
                flag = flag * 2;

            } while (flag <= CodeFlag);
            return FlagBoleano;
        }

        /// <summary>
        /// Same walk as GetFlagsToString, but as booleans: 13 gives [true, false, true, true].
        /// </summary>
        public static List<bool> GetFlagsToBoolean(long CodeFlag)
        {
            List<long> arrFlags = GetFlags(CodeFlag);
            long flag = 1;
            List<bool> FlagBoleano = new List<bool>();
            do
            {
                FlagBoleano.Add(arrFlags.Exists(nn => nn == flag));
                flag = flag * 2;

            } while (flag <= CodeFlag);
            return FlagBoleano;
        }

        /// <summary>
        /// A plain sum, so duplicates count twice ([4, 4] gives 8). A null list, or a sum beyond
        /// long's range, makes Sum throw, and 0 is returned.
        /// </summary>
        public static long SetFlag(List<long> CodeFlags)
        {
            long sum = 0;
            try
            {
                sum = CodeFlags.Sum();
            }
            catch
            {
                sum = 0;
            }
            return sum;
        }

        /// <summary>
        /// 1 to 12 map to upper-case month names without accents, and any other number gives "".
        /// </summary>
        public static String mesExtenso(int mExt)
        {
            switch (mExt)
            {
                case 1: return "JANEIRO";
                case 2: return "FEVEREIRO";
                case 3: return "MARCO";
                case 4: return "ABRIL";
                case 5: return "MAIO";
                case 6: return "JUNHO";
                case 7: return "JULHO";
                case 8: return "AGOSTO";
                case 9: return "SETEMBRO";
                case 10: return "OUTUBRO";
                case 11: return "NOVEMBRO";
                case 12: return "DEZEMBRO";
            }
            return "";
        }
    }

    public static class UtilExtensions
    {
        /// <summary>
        /// Define a primeira possivel hora de um dia:
        /// </summary>
        /// <param name="data">Ex: 25/12/2013</param>
        /// <returns>25/12/2013 00:00:00.000</returns>
        public static DateTime PrimeiroHorario(this DateTime data)
        {
            // The time of day is dropped, and the new value's Kind is Unspecified whatever the
            // input's Kind.
            return new DateTime(data.Year, data.Month, data.Day, 0, 0, 0);
        }

        /// <summary>
        /// Define a última possivel hora de um dia:
        /// </summary>
        /// <param name="data">Ex: 25/12/2013</param>
        /// <returns>25/12/2013 23:59:59.999</returns>
        public static DateTime UltimoHorario(this DateTime data)
        {
            // As with PrimeiroHorario, the result's Kind is Unspecified; only the time is fixed,
            // at 23:59:59.999.
            return new DateTime(data.Year, data.Month, data.Day, 23, 59, 59, 999);
        }

        public static string ConverterParaData(string strData)
        {
            string retorno = string.Empty;

            if (!string.IsNullOrEmpty(strData))
            {
                // Every "0000" is removed first, so "251220130000" becomes "25122013". Eight
                // characters without '/' are then read as ddMMyyyy and become "25/12/2013".
                strData = strData.Replace("0000", "");

                if (strData.Length == 8 && !strData.Contains("/"))
                    strData = strData.Substring(0, 2) + "/" + strData.Substring(2, 2) + "/" + strData.Substring(4, 4);

                DateTime dtConversao;
                // Parsing and output both follow the current culture, and text that does not parse
                // gives "".
                if (DateTime.TryParse(strData, out dtConversao))
                    retorno = dtConversao.ToShortDateString();
            }

            return retorno;
        }

        #region SomenteNumeros

        /// <summary>
        /// Extension form of Util.SomenteNumerosDec with the same filter.
        /// </summary>
        public static string SomenteNumerosDec(this string conteudo)
        {
            string ret = "";
            if (!String.IsNullOrEmpty(conteudo))
            {
                Byte[] asciiBytes = Encoding.ASCII.GetBytes(conteudo);
                foreach (byte b in asciiBytes)
                {
                    if ((b > 47 && b < 58) || b == 43 || b == 44 || b == 45 || b == 46)
                        ret += Convert.ToChar(b).ToString();
                }
            }
            return ret;
        }

        public static string SomenteNumerosInt(this string conteudo)
        {
            string ret = "";
            if (!String.IsNullOrEmpty(conteudo))
            {
                conteudo = conteudo.Trim();
                Byte[] asciiBytes = Encoding.ASCII.GetBytes(conteudo);
                foreach (byte b in asciiBytes)
                {
                    if ((b > 47 && b < 58))
                        ret += Convert.ToChar(b).ToString();
                }
            }
            return ret;
        }

        /// <summary>
        /// Verifica se no campo contem algo diferente de numerico.
        /// </summary>
        /// <param name="conteudo"></param>        
        public static bool InSomenteNumeros(this string conteudo)
        {
            // Null or empty text counts as numeric. Otherwise any non-digit, an inner space
            // included, gives false: "12 3" gives false and " 123 " gives true.
            bool ret = true;
            if (!String.IsNullOrEmpty(conteudo))
            {
                conteudo = conteudo.Trim();
                Byte[] asciiBytes = Encoding.ASCII.GetBytes(conteudo);
                foreach (byte b in asciiBytes)
                {
                    if (!(b > 47 && b < 58))
                    {
                        ret = false;
                        break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Remove os zeros à esquerda de uma string
        /// </summary>
        public static string RemoveZerosEsquerda(this string conteudo)
        {
            if (!String.IsNullOrEmpty(conteudo))
            {
                // Every leading zero is stripped, so "0012" gives "12" and "000" gives "".
                while (conteudo.Length > 0 && conteudo.Substring(0, 1) == "0")
                    conteudo = conteudo.Substring(1);
            }
            // Null input goes past the guard and is returned as null.
            return conteudo?.Clone().ToString();
        }

        #endregion

        /// <summary>
        /// Método de Extensão que adiciona o método 'IN' a consultas utilizando linq
        /// Parâmetros:
        /// 1 - Coleção: Query desejada
        /// 2 - TValue: Campo desejado
        /// 3 - IEnumerable: Lista de Parametros a serem consultados
        /// </summary>
        public static IQueryable<T> In<T, TValue>(
            this ObjectQuery<T> query,
            Expression<Func<T, TValue>> selector,
            IEnumerable<TValue> collection)
        {
            if (selector == null)
                throw new ArgumentNullException("selector");
            if (collection == null)
                throw new ArgumentNullException("collection");

            // The selector's own parameter is reused because the built body embeds selector.Body,
            // which refers to that parameter.
            var p = selector.Parameters.Single();

            // An empty collection returns the query unfiltered, not an empty result.
            if (!collection.Any()) return query;

            // Each value becomes selector.Body == value. With x => x.Id and {1, 2, 3}, the left
            // fold gives (x.Id == 1 | x.Id == 2) | x.Id == 3 as one Where condition.
            var equals = collection.Select(value =>
                (Expression)Expression.Equal(selector.Body, Expression.Constant(value, typeof(TValue))));

            var body = equals.Aggregate<Expression>((accumulate, equal) => Expression.Or(accumulate, equal));


            return query.Where(Expression.Lambda<Func<T, bool>>(body, p));
        }

        public static ExpandoObject ToExpando(this IDictionary<string, object> dictionary)
        {
            var expando = new ExpandoObject();
            var expandoDic = (IDictionary<string, object>)expando;

            // enumarate through all the key/values in the incoming
            // Dictionary and copy over to expando
            foreach (var item in dictionary)
            {
                // check if this property is a dictionary as well
                // if so recursively assing the inner keys
                if (item.Value is IDictionary<string, object>)
                {
                    // recursively force any child dictionaries to be ExpandoObjects as well
                    var expandoVal = ToExpando((IDictionary<string, object>)item.Value);
                    // This branch is tested before the ICollection one, because a
                    // Dictionary<string, object> also implements ICollection and would otherwise
                    // be copied as a list of key/value pairs.
                    expandoDic.Add(item.Key, expandoVal);
                }

                else if (item.Value is ICollection)
                {
                    // IList - clone the list
                    // TheList could contain ExpandoObjects or primitive values
                    var itemList = new List<object>();
                    // Strings are not ICollection and go to the last branch. Inside a collection
                    // only dictionary elements are converted; nested collections are copied as
                    // they are.
                    foreach (var listItem in (ICollection)item.Value)
                    {
                        if (listItem is IDictionary<string, object>)
                        {
                            var expandoItem = ToExpando((IDictionary<string, object>)listItem);
                            itemList.Add(expandoItem);
                        }
                        else
                        {
                            // primitive value - just copy
                            itemList.Add(listItem);
                        }
                    }

                    // add the list with converted items in dictionary
                    expandoDic.Add(item.Key, itemList);
                }
                else
                {
                    // anything else is just added (primitive value or an object)
                    expandoDic.Add(item);
                }
            }

            // Converted values come back as ExpandoObject or List<object>, not as the input's own
            // collection types.
            return expando;
        }

        /// <summary>
        /// Whitespace-only text counts as empty too.
        /// </summary>
        public static bool IsEmptyOrNull(String conteudo)
        {
            if (String.IsNullOrEmpty(conteudo)  )
                return true;
            if (conteudo.Trim().Length == 0)
                return true;
            return false;
        }
        
        public static bool IsZeroOrNull(decimal? conteudo)
        {
            if (conteudo == null)
                return true;
            if (conteudo == 0)
                return true;
            return false;
        }

        public static bool IsFalseOrNull(bool? conteudo)
        {
            if (conteudo == null)
                return true;
            if (!conteudo.Value)
                return true;
            return false;
        }

        /// <summary>
        /// Returns the trimmed text, or "" for null, empty or whitespace-only input.
        /// </summary>
        public static string Null2String(string conteudo)
        {
            if (String.IsNullOrEmpty(conteudo))
                return String.Empty;
            if (conteudo.Trim().Length == 0)
                return String.Empty;
            return conteudo.Trim();
        }

        public static int Null2Int(int? conteudo)
        {
            if (conteudo == null)
                return 0;
            return conteudo.Value;
        }
        
        public static String RemoveEspacosDuplosTabCrLf(string conteudo)
        {
            if (conteudo == null)
                return conteudo;

            // One pass can leave doubles behind: three spaces become two. The loop repeats until
            // none remain, so "a\t\tb\n" ends as "a b ". Only leading spaces are then trimmed.
            while (conteudo.Contains("  ") || conteudo.Contains("\t") || conteudo.Contains("\r") || conteudo.Contains("\n"))
            {
                conteudo = conteudo.Replace("  ", " ");
                conteudo = conteudo.Replace("\t", " ");
                conteudo = conteudo.Replace("\r", " ");
                conteudo = conteudo.Replace("\n", " ");
            }
            conteudo = conteudo.TrimStart();
            return conteudo;
        }

        public static IDictionary<string, int> StringToDictionary(string matriz)
        {
            IDictionary<string, int> dic = new Dictionary<string, int>();

            if (!string.IsNullOrEmpty(matriz))
            {
                // Each non-empty line must read "key|number", so "A|1\r\nB|2" gives {A:1, B:2}. A
                // line without '|', a non-integer value or a repeated key throws.
                matriz.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList().ForEach(linha =>
                {
                    var item = linha.Split('|');
                    dic.Add(item[0], Convert.ToInt32(item[1]));
                });
            }

            return dic;
        }

        /// <summary>
        /// With a single argument this overload is chosen over the optional-parameter ones, so the
        /// result is the messages only, joined by CRLF.
        /// </summary>
        public static string MessageErrorException(Exception ex)
        {
            return MessageErrorException(ex, "\r\n", false);
        }

        public static string MessageErrorException(Exception ex, bool showStackTrace=false)
        {
            return MessageErrorException(ex, "\r\n", showStackTrace);

        }

        /// <summary>
        /// Walks the InnerException chain: an outer "X" wrapping "Y" gives "X\r\nY". With
        /// showStackTrace each message is followed by its stack trace.
        /// </summary>
        public static string MessageErrorException(Exception ex, string breakString = "\r\n", bool showStackTrace = false)
        {
            string retorno = ex.Message;
            if (showStackTrace)
            {
                retorno += String.Format("{0}{1}", breakString, ex.StackTrace);
            }

            while (ex.InnerException != null)
            {
                retorno += String.Format("{0}{1}", breakString, ex.InnerException.Message);
                if (showStackTrace)
                {
                    retorno += String.Format("{0}{1}", breakString, ex.InnerException.StackTrace);
                }
                ex = ex.InnerException;
            }
            return retorno;
        }

        /// <summary>
        /// Utilizada para converter valores do Enum para String (Ex. matricula_estatus.Firme.GetEnumDescription(m => m.Description)
        /// </summary>
        /// <typeparam name="T">DescriptionAttribute</typeparam>
        /// <param name="e">Enum</param>
        /// <param name="selector">Description</param>
        /// <returns>String</returns>
        public static string GetEnumDescription<T>(this System.Enum e, Func<T, object> selector) where T : Attribute
        {
            string valor = e.ToString();
            // The value's name must match a declared member, otherwise First throws. An empty or
            // whitespace selected value falls back to the name, and a null one makes ToString
            // throw.
            object[] attributes = e.GetType().GetMember(valor).First().GetCustomAttributes(typeof(T), false);
            if (attributes.Length > 0)
            {
                T attr = (T)attributes[0];
                string valorSelecionado = selector(attr).ToString();
                valor = string.IsNullOrWhiteSpace(valorSelecionado) ? valor : valorSelecionado;
            }
            return valor;

        }
# region Clone
        public static IList<T> CloneList<T>(this IList<T> listToClone) where T : ICloneable
        {
            // Each element is copied by its own Clone, so how deep the copy goes depends on T. The
            // result is a new List<T>.
            return listToClone.Select(item => (T)item.Clone()).ToList();
        }


        public static T CloneObjectSerializable<T>(this T obj) where T : class
        {
            // A round trip through BinaryFormatter gives a deep copy of the whole object graph.
            // Every type in it must be marked serializable, or Serialize throws.
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(ms, obj);

            // Rewinding is needed because Serialize leaves the position at the end of the stream.
            ms.Position = 0;
            object newObj = bf.Deserialize(ms);
            ms.Close();

           return (T)  newObj;
        }

# endregion

    }
}
