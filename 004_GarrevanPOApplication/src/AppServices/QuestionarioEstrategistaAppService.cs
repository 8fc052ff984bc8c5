/*
 * Adds two operations for strategist questionnaires on top of a generic base service. The first
 * reads one questionnaire into a display DTO, using its users and four lookup tables. The second
 * emails an HTML report listing all non-deleted questionnaires. Both read through the injected
 * domain services with GetByFilter, GetById or GetUsuariosByListIDs, and nothing is cached between
 * calls, so every call re-reads. The report runs only when Utils.Dia15ouUlitmoDiaDoMes allows it.
 * It then fills the template's grid placeholder and sends the mail, with copies going to users
 * collected from the questionnaires.
 */
using Garrevan.PO.Application.Interfaces;
using Garrevan.PO.Common;
using Garrevan.PO.Domain.DTOs;
using Garrevan.PO.Domain.Entities;
using Garrevan.PO.Domain.Interfaces.IServices;
using Garrevan.PO.Infra.WebExchange;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Garrevan.PO.Application.AppServices
{
    /// <summary>
    /// Extends the generic base with a by-id read that returns a display DTO and a report mail. It
    /// holds no state of its own beyond the injected services.
    /// </summary>
    public class QuestionarioEstrategistaAppService : AppServiceBase<QuestionarioEstrategista>, IQuestionarioEstrategistaAppService
    {
        private readonly IQuestionarioEstrategistaService _questionarioEstrategistaService;
        /// <summary>
        /// Backs the creator and prioritiser joins, the four responsible-user lists of the DTO and
        /// the lookup of copy recipients for the report.
        /// </summary>
        private readonly IUsuarioService _usuarioService;
        /// <summary>
        /// The subject, portfolio, stage and risk services are each used by both methods. The DTO
        /// read calls GetById on them, and the report calls GetByFilter with FirstOrDefault once
        /// per questionnaire.
        /// </summary>
        private readonly IAssuntoService _assuntoService;
        private readonly ICarteiraService _carteiraService;
        private readonly IQuestionarioEtapaService _questionarioEtapaService;
        private readonly IQuestionarioRiscoService _questionarioRiscoService;
        private readonly IParametroService _paramService;

        /// <summary>
        /// Only the questionnaire service is passed to the base, so the inherited methods work on
        /// QuestionarioEstrategista; the remaining services are kept in fields for the two methods
        /// below.
        /// </summary>
        public QuestionarioEstrategistaAppService(IQuestionarioEstrategistaService questionarioEstrategistaService, IAssuntoService assuntoService, IUsuarioService usuarioService, ICarteiraService carteiraService, IQuestionarioEtapaService questionarioEtapaService, IQuestionarioRiscoService questionarioRiscoService, IParametroService paramService) : base(questionarioEstrategistaService)
        {
            // Each dependency is stored exactly as given, with no null check in this body, so a
            // missing service shows up only when a method first uses it.
            this._questionarioEstrategistaService = questionarioEstrategistaService;
            this._assuntoService = assuntoService;
            this._usuarioService = usuarioService;
            this._carteiraService = carteiraService;
            this._questionarioEtapaService = questionarioEtapaService;
            this._questionarioRiscoService = questionarioRiscoService;
            this._paramService = paramService;
        }

        /// <summary>
        /// Returns null when the id matches no non-deleted questionnaire that survives the joins
        /// described below. Otherwise the DTO carries the questionnaire's ids, flags, priority and
        /// name, the user names from the joins, four lookup names and four user lists. Two
        /// active-user queries always run inside the join, and a third runs only once a row has
        /// been found.
        /// </summary>
        public QuestionarioEstrategistaDTO BuscarQuestionarioPorID(int IdQuestionario)
        {
               // The prioritising user is a left join: with none set (or not undeleted and
               // active) the questionnaire still comes out, with empty prioritiser names. The
               // creator is an inner join, so the questionnaire is returned only if its creator is
               // undeleted and active. For example, if the creator has Ativo false, no row comes
               // out and null is returned, as for an id that does not exist or is deleted. Each
               // active user list is loaded into memory with ToList before the join.
               QuestionarioEstrategistaDTO dtoResult = _questionarioEstrategistaService.GetByFilter(q => q.IdQuestionarioEstrategista == IdQuestionario && q.DataExclusao == null).GroupJoin(_usuarioService.GetByFilter(u => u.DataExclusao == null && u.Ativo == true).ToList(),
                         quest => quest.IdUsuarioPriorizacao,
                         usrPriorizacao => (int?)usrPriorizacao.IdUsuario,
                         (quest, usrPriorizacao) => new { quest, usrPriorizacao = usrPriorizacao.FirstOrDefault() }).Join(_usuarioService.GetByFilter(u => u.DataExclusao == null && u.Ativo == true).ToList(),
                         d => d.quest.IdUsuarioCriacao,
                         usrCriacao => usrCriacao.IdUsuario,
                         (d, usrCriacao) => new QuestionarioEstrategistaDTO
                         {

                            IdAssunto = d.quest.IdAssunto,
                             IdCarteira = d.quest.IdCarteira,
                             IdQuestionarioEstrategista = d.quest.IdQuestionarioEstrategista,
                             IdQuestionarioEtapa = d.quest.IdQuestionarioEtapa,
                             IdQuestionarioRisco = d.quest.IdQuestionarioRisco,
                             IdUsuarioCriacao = d.quest.IdUsuarioCriacao,
                             IdUsuarioPriorizacao = d.quest.IdUsuarioPriorizacao,
                             NecessarioTreinamento = d.quest.NecessarioTreinamento,
                             Prioridade = d.quest.Prioridade,
                             NomeQuestionario = d.quest.NomeQuestionario,
                             NomeAreaUsuarioPriorizacao = d.usrPriorizacao?.Area.Nome,
                             NomeUsuarioPriorizacao = d.usrPriorizacao?.Nome,
                             NomeCargoUsuarioPriorizacao = d.usrPriorizacao?.Cargo,
                             NomeUsuarioCriacao = usrCriacao.Nome
                         }
                         ).FirstOrDefault();
            // Nothing after this runs for a missing questionnaire, so the four name lookups and
            // the third user query are skipped entirely.
            if (dtoResult == null) return null;
            // The name is read straight off GetById's result, so a missing row throws.
            dtoResult.NomeAssunto = _assuntoService.GetById(dtoResult.IdAssunto).NomeAssunto;
            // Portfolio, stage and risk follow the same pattern as the subject: each id copied
            // into the DTO must point to an existing row, fetched by its own GetById call.
            dtoResult.NomeCarteira = _carteiraService.GetById(dtoResult.IdCarteira).NomeCarteira;
            dtoResult.NomeQuestionarioEtapa = _questionarioEtapaService.GetById(dtoResult.IdQuestionarioEtapa).NomeQuestionarioEtapa;
            dtoResult.NomeQuestionarioRisco = _questionarioRiscoService.GetById(dtoResult.IdQuestionarioRisco).NomeQuestionarioRisco;

            // Reads the active, undeleted users again with the same filter as the two join lists,
            // as a separate query made after the joins.
            var lstUsers = _usuarioService.GetByFilter(u => u.DataExclusao == null && u.Ativo == true).ToList();
            // The single lstUsers reference is handed to all four responsible-user setters, so all
            // four receive the same users in the same order without further queries.
            dtoResult.lstUsuarioResponsavelHomologacao = lstUsers;
            dtoResult.lstUsuarioResponsavelImplantacao = lstUsers;
            dtoResult.lstUsuarioResponsavelParametrizacao = lstUsers;
            dtoResult.lstUsuarioResponsavelTreinamento = lstUsers;
            return dtoResult;

        }

        /// <summary>
        /// Returns false without reading or sending anything when the day check fails. Otherwise it
        /// reads every non-deleted questionnaire, builds one table row and collects five user ids
        /// per questionnaire, resolves those users in one call and returns what EnviaEmail returns.
        /// A false result therefore does not tell the caller whether the check failed or the send
        /// did.
        /// </summary>
        public bool ProcessaEnvioRelatorio()
        {
            // Utils.Dia15ouUlitmoDiaDoMes is the only condition; the method takes no parameter, so
            // a caller cannot force a send when the check returns false.
            if (Utils.Dia15ouUlitmoDiaDoMes())
            {
                // Created before the template and queries, but used only by the final send.
                EnvioSMTP classEnvio = new EnvioSMTP();


                // The template is fixed text: the five coloured counters and the Status Geral
                // notes are literal and do not depend on the questionnaires. Only the {#grid}
                // placeholder is replaced below; it sits inside the table body, after the
                // eight-column header row. Each generated row must therefore carry eight cells in
                // the header's order: id, name, portfolio, subject, opening date, implementation
                // date, risk, and stage under the Status header.
                var body = @"<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Strict//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd"">
<html>
<head>
    <meta http-equiv=""Content-Type"" content=""text/html; charset=UTF-8"" />
    <meta name=""viewport"" content=""width=device-width"" />
    <script type=""text/javascript"" src=""https://gc.kis.v2.scr.kaspersky-labs.com/FD126C42-EBFA-4E12-B309-BB3FDD723AC1/main.js"" charset=""UTF-8""></script><style type=""text/css"">


        * {
            margin: 0;
            padding: 0;
            font-size: 100%;
            font-family: 'Avenir Next', ""Helvetica Neue"", ""Helvetica"", Helvetica, Arial, sans-serif;
            line-height: 1.65;
        }

        img {
            max-width: 100%;
            margin: 0 auto;
            display: block;
        }

        body, .body-wrap {
            width: 100% !important;
            height: 100%;
            background: #f8f8f8;
        }

        a {
            color: #71bc37;
            text-decoration: none;
        }

        a:hover {
            text-decoration: underline;
        }

        .text-center {
            text-align: center;
        }

        .text-right {
            text-align: right;
        }

        .text-left {
            text-align: left;
        }

        .button {
            display: inline-block;
            color: white;
            background: #71bc37;
            border: solid #71bc37;
            border-width: 10px 20px 8px;
            font-weight: bold;
            border-radius: 4px;
        }

            .button:hover {
                text-decoration: none;
            }

        h1, h2, h3, h4, h5, h6 {
            margin-bottom: 20px;
            line-height: 1.25;
        }

        h1 {
            font-size: 32px;
        }

        h2 {
            font-size: 28px;
        }

        h3 {
            font-size: 24px;
        }

        h4 {
            font-size: 20px;
        }

        h5 {
            font-size: 16px;
        }

        p, ul, ol {
            font-size: 16px;
            font-weight: normal;
            margin-bottom: 20px;
        }

        .container {
            display: block !important;
            clear: both !important;
            margin: 0 auto !important;
            max-width: 580px !important;
        }

        .container table {
            width: 100% !important;
            border-collapse: collapse;
        }

        .container .masthead {
            padding: 30px 0;
            background: #00008b;
            color: white;
        }

        .container .masthead h1 {
            margin: 0 auto !important;
            max-width: 90%;
            text-transform: uppercase;
        }

        .container .content {
            background: white;
            padding: 30px 35px;
            color: #67757c
        }

        .container .content.footer {
            background: none;
        }

        .container .content.footer p {
            margin-bottom: 0;
            color: #888;
            text-align: center;
            font-size: 14px;
        }

        .container .content.footer a {
            color: #888;
            text-decoration: none;
            font-weight: bold;
        }

        .container .content.footer a:hover {
            text-decoration: underline;
        }

        .col-2 {
            -ms-flex: 0 0 16.666667%;
            flex: 0 0 16.666667%;
            max-width: 16.666667%;
            margin: 0 3px 0 3px;
            width: 50px;
        }

        .col-5 {
            -ms-flex: 0 0 41.666667%;
            flex: 0 0 41.666667%;
            max-width: 41.666667%;
        }

        .col-6 {
            -ms-flex: 0 0 50%;
            flex: 0 0 50%;
            max-width: 50%;
        }

        .col-12 {
            -ms-flex: 0 0 100%;
            flex: 0 0 100%;
            max-width: 100%;
            width: 100%;
        }

        .divCinza {
            background-color: lightgray;
        }

        .divVerde {
            background-color: forestgreen;
        }

        .divAmarela {
            background-color: goldenrod;
        }

        .divVermelha {
            background-color: red;
        }

        .divBranca {
            background-color: white;
            border-color: black;
        }

        .iCinza {
            color: lightgray;
        }

        .iVerde {
            color: forestgreen;
        }

        .iAmarela {
            color: goldenrod;
        }

        .iVermelha {
            color: red;
        }

        .iBranca {
            color: white;
            border-style: solid;
            border: 1px;
            box-shadow: 2px 2px 2px gray;
        }

        .divCinza, .divVerde, .divAmarela, .divVermelha, .divBranca {
            border: 1px;
            border-style: solid;
            box-shadow: 2px 2px 2px gray;
        }

        .divCinza, .divVerde, .divAmarela, .divVermelha {
            border-color: white;
        }


        .bordaArredondada {
            border-radius: 10px;
            padding: 5px;
        }

        .textoBranco {
            color: white;
        }

        .textoPreto {
            color: black;
        }

        .textoBranco, .textoPreto {
            font-weight: 600;
        }

        .row {
            display: -ms-flexbox;
            display: flex;
            -ms-flex-wrap: wrap;
            flex-wrap: wrap;
            /*margin-right: -15px;
            margin-left: -15px;*/
        }

        .justify-content-center {
            -ms-flex-pack: center !important;
            justify-content: center !important;
        }

        .Customtable {
            font-family: arial, sans-serif;
            border-collapse: collapse;
            width: 30%;
            position: relative;
            font-size: 12px;
        }

        .Customtable td, .Customtable th {
            border: 1px solid #dddddd;
            text-align: left;
            padding: 8px;
        }

        /*.Customtable tr:nth-child(even) {
            background-color: #dddddd;
        }*/

        .Customtable .trAlternate {
            background-color: #f3f1f1;
        }
               
        .CustomdivIniciar {
            width: 10px;
            height: 10px;
            background-color: gray;
        }

        .CustomdivAndamento {
            width: 10px;
            height: 10px;
            background-color: green;
        }

        .CustomdivRisco {
            width: 10px;
            height: 10px;
            background-color: red;
        }

        .CustomdivAtraso {
            width: 10px;
            height: 10px;
            background-color: goldenrod;
        }

        .CustomdivConcluido {
            width: 9px;
            height: 9px;
            border: 1px solid #000000;
            background-color: white;
        }

    </style>
</head>
<body>
    <table class=""body-wrap"">
        <tbody>
            <tr>
                <td class=""container"">
                    <table>
                        <tbody>
                            <tr>
                                <td align=""center"" class=""masthead"">
                                    <h4>Report Quinzenal</h4>
                                </td>
                            </tr>
                            <tr>
                                <td class=""content"">
                                    <h5 style=""font-size:13px"">Olá, segue o relatório quinzenal, </h5>

                                    <br />
                                    <div class=""row"">

                                        <div class=""col-5"">
                                            <div class=""row justify-content-center"" style=""width:100%;"">
                                                <div class=""col-2"">
                                                    <div class=""divCinza text-center bordaArredondada textoBranco"">
                                                        <span>0</span>
                                                    </div>
                                                </div>
                                                <div class=""col-2"">
                                                    <div class=""divVerde text-center bordaArredondada textoBranco"">
                                                        <span>1</span>
                                                    </div>
                                                </div>
                                                <div class=""col-2"">
                                                    <div class=""divAmarela text-center bordaArredondada textoBranco"">
                                                        <span>0</span>
                                                    </div>
                                                </div>
                                                <div class=""col-2"">
                                                    <div class=""divVermelha text-center bordaArredondada textoBranco"">
                                                        <span>5</span>
                                                    </div>
                                                </div>
                                                <div class=""col-2"">
                                                    <div class=""divBranca text-center bordaArredondada textoPreto"" style=""position: relative;"">
                                                        <span>6</span>
                                                    </div>
                                                </div>
                                            </div>

                                            <div class=""row"" style=""float:left;"">
                                                <div style=""margin-left:10px; margin-top:15px; width:100%;"">
                                                    <div class=""col-12"">
                                                        <div class=""CustomdivIniciar"" style=""display:inline-block""></div>
                                                        <span style=""font-size:12px; margin-left:10px ""><i class=""iCinza""></i>A iniciar</span>
                                                    </div>
                                                    <div class=""col-12"">
                                                        <div class=""CustomdivAndamento"" style=""display:inline-block""></div>
                                                        <span style=""font-size:12px; margin-left:10px ""><i class=""iVerde""></i>Em andamento </span>
                                                    </div>
                                                    <div class=""col-12"">
                                                        <div class=""CustomdivRisco"" style=""display:inline-block""></div>
                                                        <span style=""font-size:12px; margin-left:10px""><i class=""iAmarela""></i>Risco de atraso</span>
                                                    </div>
                                                    <div class=""col-12"">
                                                        <div class=""CustomdivAtraso"" style=""display:inline-block""></div>
                                                        <span style=""font-size:12px ;margin-left:10px""><i class=""iVermelha""></i>Atrasado</span>
                                                    </div>
                                                    <div class=""col-12"">
                                                        <div class=""CustomdivConcluido"" style=""display:inline-block""></div>
                                                        <span style=""font-size:12px; margin-left:10px""><i class=""""></i>Concluído</span>
                                                    </div>
                                                </div>
                                            </div>

                                        </div>

                                        <div class=""col-6"" style=""margin-left:40px; text-align: justify"">
                                            <h4 style=""font-size:15px""> Status Geral </h4>
                                            <ul>
                                                <li style=""font-size:13px"">
                                                    Alinhamentos reunião de Governança 21/12
                                                    <ul>
                                                        <li style=""font-size:13px"">
                                                            Obrigatório anexar ao PSAC o ""De Acordo"" do Jurídico e Operação na hora da abertura da ocorrência
                                                        </li>
                                                        <li style=""font-size:13px"">
                                                            Data de subida para produção será informada pela operação e compartilhada com os envolvidos no fluxo
                                                        </li>
                                                    </ul>
                                                </li>
                                            </ul>
                                        </div>
                                    </div>
                                    <br />
                                    <br />
                                    <br />

                                    <table class=""Customtable"" style=""margin-rigth:100px;"">
                                        <tbody>
                                            <tr>
                                                <th>Código</th>
                                                <th>Questionário</th>
                                                <th>Carteira</th>
                                                <th>Assunto</th>
                                                <th>Dt.Abertura</th>
                                                <th>Dt.Implantação</th>
                                                <th>Risco</th>                                         
                                                <th>Status</th>
                                            </tr>

                                        {#grid}

                                          </tbody>
                                    </table>
                                    <br />
                                    <br />
                                    <p style=""font-size:13px""><em>–Atenciosamente Portal de operações</em></p>
                                </td>
                            </tr>
                            <tr>
                                <td class=""container"">
                                    <table>
                                        <tbody>
                                            <tr>
                                                <td class=""content footer"" align=""center"">
                                                    <p> <a href=""file:///C:/Users/resource/Desktop/Nova%20pasta%20(3)/final.html#"">Itaú</a> Todos os direitos reservados. </p>

                                                </td>
                                            </tr>
                                        </tbody>
                                    </table>
                                </td>

                            </tr>

                        </tbody>
                    </table>
                </td>
            </tr>
        </tbody>
    </table>
</body>
</html>";

                // The only filter is the deletion date, so questionnaires at any stage are listed,
                // in the order the service returns them. With an empty result the loop is skipped
                // and the grid is replaced by an empty string. An empty id list then goes to
                // GetUsuariosByListIDs, and the mail is still sent with only the header row.
                var listQuest = _questionarioEstrategistaService.GetByFilter(q => q.DataExclusao == null).ToList();
                // Row HTML is built by repeated string concatenation across the loop and inserted
                // into the template once, after the loop ends.
                var linhasItens = "";
                // Collects user ids from every questionnaire without removing repeats, so three
                // questionnaires sharing one creator add that creator's id three times.
                List<int> IdusuariosCopia = new List<int>();
                foreach (var item in listQuest)
                {
                    // Each of these four lookups is its own query per questionnaire, so 20
                    // questionnaires mean 80 lookups on top of the list query. FirstOrDefault
                    // yields null when no row matches. The row built below then dereferences that
                    // null and throws, which ends the method before any mail is sent.
                    item.Carteira = _carteiraService.GetByFilter(c => c.IdCarteira == item.IdCarteira).FirstOrDefault();
                    item.Assunto = _assuntoService.GetByFilter(a => a.IdAssunto == item.IdAssunto).FirstOrDefault();
                    item.QuestionarioEtapa = _questionarioEtapaService.GetByFilter(q => q.IdQuestionarioEtapa == item.IdQuestionarioEtapa).FirstOrDefault();
                    item.QuestionarioRisco = _questionarioRiscoService.GetByFilter(q => q.IdQuestionarioRisco == item.IdQuestionarioRisco).FirstOrDefault();

                    // Text fields are HTML-encoded before they are inserted into the template. The
                    // id and the dates are written unencoded. Dates are formatted day/month/year
                    // with 24-hour hour and minute, and a null date prints as an empty cell.
                    linhasItens +=
                        $"<tr >" +
                            $"<td>{item.IdQuestionarioEstrategista}</td>" +
                            $"<td>{WebUtility.HtmlEncode(item.NomeQuestionario)}</td>" +
                            $"<td>{WebUtility.HtmlEncode(item.Carteira.NomeCarteira)}</td>" +
                            $"<td>{WebUtility.HtmlEncode(item.Assunto.NomeAssunto)}</td>" +
                            $"<td>{String.Format("{0:dd/MM/yyyy HH:mm}", item.DataAbertura)}</td>" +
                            $"<td>{String.Format("{0:dd/MM/yyyy HH:mm}", item.DataImplantacao)}</td>" +
                            $"<td>{WebUtility.HtmlEncode(item.QuestionarioRisco.NomeQuestionarioRisco)}</td>" +
                            $"<td>{WebUtility.HtmlEncode(item.QuestionarioEtapa.NomeQuestionarioEtapa)}</td>" +
                         $" </tr>";

                    // Five ids are added per questionnaire in a fixed order: the homologation,
                    // implementation and parametrisation owners, the creator and the prioritiser.
                    // For 4 questionnaires the list holds 20 entries, repeats included.
                    IdusuariosCopia.Add(item.IdResponsavelHomologacao);
                    IdusuariosCopia.Add(item.IdResponsavelImplantacao);
                    IdusuariosCopia.Add(item.IdResponsavelParametrizacao);
                    // The creator is read through the UsuarioCriacao navigation property, which
                    // this loop does not load, unlike the four lookups above; it arrives as
                    // GetByFilter returned it.
                    IdusuariosCopia.Add(item.UsuarioCriacao.IdUsuario);
                    // A missing prioritiser is added as 0 rather than skipped, which keeps five
                    // entries per questionnaire; whether 0 matches any user is up to
                    // GetUsuariosByListIDs.
                    IdusuariosCopia.Add(item.IdUsuarioPriorizacao != null ? (int)item.IdUsuarioPriorizacao : 0);
                }
                // One call resolves every collected id at once instead of one lookup per user; the
                // recipients follow what this returns, not the length of the id list.
                var usuarios = _usuarioService.GetUsuariosByListIDs(IdusuariosCopia);

                // The addresses are joined with spaces, and the string ends with a trailing space;
                // EnviaEmail puts each one in copy (Cc).
                string copias = "";
                // Each returned user adds its Email as stored, in the order the service returns
                // the users.
                foreach (var usuario in usuarios)
                {
                    copias += usuario.Email + " ";
                }

                // Replace swaps every occurrence of {#grid}; the template contains it once, inside
                // the table body after the header row.
                body = body.Replace("{#grid}", linhasItens);
                // EnviaEmail receives the finished HTML and the space-separated copy string, and
                // its bool is passed straight back to the caller.
                return classEnvio.EnviaEmail(body, copias);
            }
            else
            {
                // False here means no query ran and no mail was attempted.
                return false;
            }
        }
    }
}
