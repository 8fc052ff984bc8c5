using System;
using System.IO;
using System.Linq;
using System.Web;


namespace Garrevan.PO.Common.Arquivo
{
    public static class ManipulacaoArquivo
    {
        /// <summary>
        /// Metodo responsável em salvar arquivo no diretorio físico informado.
        /// </summary>
        /// <param name="path">Caminho onde o arquivo será salvo</param>        
        /// <param name="nomeArquivo">nome do arquivo a ser salvo</param>
        /// <returns></returns>
        public static bool SalvarNoDiretorioFisico(string path, string nomeArquivo, byte[] conteudoParaSalvar)
        {            
            // Any exception, including a null content array or a bad path, ends up as false, so a
            // caller only knows whether the write succeeded.
            try
            {
                // Normalised base directory with a trailing separator, so the prefix test rejects
                // names that resolve outside path.
                string diretorioBase = Path.GetFullPath(Path.Combine(path, "."));
                if (!diretorioBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    diretorioBase += Path.DirectorySeparatorChar;
                }
                string caminhoCompleto = Path.GetFullPath(Path.Combine(path, nomeArquivo));
                // A name that climbs out of path, such as "..\x", returns false and writes
                // nothing.
                if (!caminhoCompleto.StartsWith(diretorioBase, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }

                // File.Create overwrites an existing file with the same name.
                using (BinaryWriter bw = new BinaryWriter(File.Create(caminhoCompleto)))
                {
                    bw.Write(conteudoParaSalvar);
                    bw.Flush();
                    bw.Close();
                }
            }
            catch
            {                
                return false;
            }

            return true;                        
        }

        /// <summary>
        /// Método exclui arquivo no diretorio físico informado.
        /// </summary>
        /// <param name="caminhoArquivo">Exemplo : D:\\TesteArquivosCartao\\1234_teste.png</param>
        public static void RemoveArquivoDiretorio(string caminhoArquivo)
        {
            try
            {
                if (System.IO.File.Exists(caminhoArquivo))
                {
                    File.Delete(caminhoArquivo);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Metodo que recebe como Parametro um array arquivo de um determinado diretório.
        /// </summary>
        /// <param name="parteNomeArquivo">parte nome do arquivo</param> 
        /// <param name="filesInDir">Objeto FileInfo contendo informações do arquivos do diretorio solicitado</param>
        /// <returns>Retorna como string o caminho físico e nome do arquivo.</returns>
        public static string BuscaArquivoDiretorio(string parteNomeArquivo, FileInfo[] filesInDir)
        {
            var fileResult = from file in filesInDir
                             where file.FullName.Contains(parteNomeArquivo)
                             orderby file.CreationTime descending
                             select file;

            return fileResult.First().FullName;            
        }

        /// <summary>
        /// Método que converte arquivo do tipo HttpPostedFileBase para Binário
        /// </summary>
        /// <param name="arquivo">Objeto tipo HttpPostedFileBase</param>
        /// <returns>Retorna Array arquivo Binário</returns>
        public static byte[] ConverteArquivoStreamParaBinario(HttpPostedFileBase arquivo)
        {
            byte[] conteudoArquivo = null;

            byte[] buffer = new byte[16 * 1024]; // Fully read stream to byte array

            //Conversão arquivo HttpPostedFileBase em binario
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = arquivo.InputStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                conteudoArquivo = ms.ToArray();
            }

            return conteudoArquivo;
        }
    }
}
