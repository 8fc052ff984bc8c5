-- PortalOperacoes.sql: SQLite schema (all 26 tables of the EF model PortalOperacoesContext) and seed rows for the site; run: sqlite3 App_Data/PortalOperacoes.db < App_Data/PortalOperacoes.sql

CREATE TABLE Area (
    IdArea INTEGER PRIMARY KEY AUTOINCREMENT,
    Nome varchar(100) NOT NULL,
    Descricao varchar(100) NULL,
    DataInclusao datetime NOT NULL,
    DataExclusao datetime NULL,
    DataAlteracao datetime NULL
);

CREATE TABLE Assunto (
    IdAssunto INTEGER PRIMARY KEY AUTOINCREMENT,
    NomeAssunto varchar(100) NOT NULL,
    DataExclusao datetime NULL,
    Ativo bit NOT NULL
);

CREATE TABLE Carteira (
    IdCarteira INTEGER PRIMARY KEY AUTOINCREMENT,
    NomeCarteira varchar(100) NOT NULL,
    DataExclusao datetime NULL,
    Ativo bit NOT NULL
);

CREATE TABLE Parametro (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    Nome varchar(150) NOT NULL,
    Valor TEXT NOT NULL,
    DataInclusao datetime NOT NULL,
    DataExclusao datetime NULL,
    DataAlteracao datetime NULL
);

CREATE TABLE Perfil (
    IdPerfil INTEGER PRIMARY KEY AUTOINCREMENT,
    Nome varchar(150) NOT NULL,
    Ativo bit NOT NULL,
    Comportamento varchar(100) NULL,
    DataInclusao datetime NOT NULL,
    DataExclusao datetime NULL,
    DataAlteracao datetime NULL
);

CREATE TABLE QuestionarioEstrategistaReportQuinzenal (
    IdQuestionarioEstrategistaReportQuinzenal INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE QuestionarioEstrategistaStatus (
    IdQuestionarioEstrategistaStatus INTEGER PRIMARY KEY AUTOINCREMENT
);

CREATE TABLE QuestionarioEtapa (
    IdQuestionarioEtapa INTEGER PRIMARY KEY AUTOINCREMENT,
    NomeQuestionarioEtapa varchar(100) NOT NULL
);

CREATE TABLE QuestionarioRisco (
    IdQuestionarioRisco INTEGER PRIMARY KEY AUTOINCREMENT,
    NomeQuestionarioRisco varchar(100) NOT NULL
);

CREATE TABLE Usuario (
    IdUsuario INTEGER PRIMARY KEY AUTOINCREMENT,
    Nome varchar(150) NOT NULL,
    Funcional int NOT NULL,
    RACF varchar(100) NOT NULL,
    Senha varchar(100) NULL,
    Email varchar(100) NULL,
    Telefone varchar(100) NULL,
    Cargo varchar(100) NOT NULL,
    IdUsuarioPai int NULL,
    Ativo bit NOT NULL,
    Master bit NOT NULL,
    Terceiro bit NOT NULL,
    DataInclusao datetime NOT NULL,
    DataExclusao datetime NULL,
    DataAlteracao datetime NULL,
    DataUltimaUtilizacao datetime NULL,
    IdArea int NOT NULL,
    IdPerfil int NOT NULL,
    FOREIGN KEY (IdArea) REFERENCES Area (IdArea),
    FOREIGN KEY (IdPerfil) REFERENCES Perfil (IdPerfil),
    FOREIGN KEY (IdUsuarioPai) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE NivelCompartilhamento (
    IdNivelCompartilhamento INTEGER PRIMARY KEY AUTOINCREMENT,
    Descricao varchar(100) NULL,
    DataInclusao datetime NOT NULL,
    DataExclusao datetime NULL,
    DataAlteracao datetime NULL,
    IdUsuarioInclusao int NOT NULL,
    FOREIGN KEY (IdUsuarioInclusao) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE Post (
    IdPost INTEGER PRIMARY KEY AUTOINCREMENT,
    Titulo varchar(100) NOT NULL,
    Descricao TEXT NOT NULL,
    DataInclusao datetime NOT NULL,
    DataExclusao datetime NULL,
    DataAlteracao datetime NULL,
    Terceiros bit NOT NULL,
    IdUsuarioCriacao int NOT NULL,
    IdNivelCompartilhamento int NOT NULL,
    FOREIGN KEY (IdNivelCompartilhamento) REFERENCES NivelCompartilhamento (IdNivelCompartilhamento),
    FOREIGN KEY (IdUsuarioCriacao) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE DocumentoPost (
    IdDocumentoPost INTEGER PRIMARY KEY AUTOINCREMENT,
    Titulo int NOT NULL,
    Descricao varchar(100) NULL,
    DocumentoBin blob NOT NULL,
    DataInclusao datetime NOT NULL,
    DataExclusao datetime NULL,
    DataAlteracao datetime NULL,
    IdPost int NOT NULL,
    IdUsuario int NOT NULL,
    FOREIGN KEY (IdPost) REFERENCES Post (IdPost),
    FOREIGN KEY (IdUsuario) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE PostComentario (
    IdPostComentario INTEGER PRIMARY KEY AUTOINCREMENT,
    IdPost int NOT NULL,
    IdUsuarioComentario int NOT NULL,
    Descricao varchar(4000) NOT NULL,
    DataInclusao datetime NOT NULL,
    IdUsuarioExclusao int NULL,
    DataExclusao datetime NULL,
    DataAlteracao datetime NULL,
    FOREIGN KEY (IdPost) REFERENCES Post (IdPost),
    FOREIGN KEY (IdUsuarioComentario) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioExclusao) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE PostNivelCompartUsuario (
    IdPostNivelCompartUsuario INTEGER PRIMARY KEY AUTOINCREMENT,
    IdPost int NOT NULL,
    IdUsuarioCompartilhado int NOT NULL,
    FOREIGN KEY (IdPost) REFERENCES Post (IdPost),
    FOREIGN KEY (IdUsuarioCompartilhado) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE ProjetoRisco (
    IdProjetoRisco INTEGER PRIMARY KEY AUTOINCREMENT,
    DescricaoProjetoRisco varchar(100) NOT NULL,
    DataInclusao datetime NOT NULL,
    DataAlteracao datetime NULL,
    DataExclusao datetime NULL,
    IdUsuarioInclusao int NOT NULL,
    IdUsuarioAlteracao int NULL,
    IdUsuarioExclusao int NULL,
    FOREIGN KEY (IdUsuarioAlteracao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioExclusao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioInclusao) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE ProjetoStatus (
    IdProjetoStatus INTEGER PRIMARY KEY AUTOINCREMENT,
    DescricaoProjetoStatus varchar(100) NOT NULL,
    DataInclusao datetime NOT NULL,
    DataAlteracao datetime NULL,
    DataExclusao datetime NULL,
    IdUsuarioInclusao int NOT NULL,
    IdUsuarioAlteracao int NULL,
    IdUsuarioExclusao int NULL,
    FOREIGN KEY (IdUsuarioAlteracao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioExclusao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioInclusao) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE Projeto (
    IdProjeto INTEGER PRIMARY KEY AUTOINCREMENT,
    NomeProjeto varchar(100) NOT NULL,
    PercentualConclusao varchar(100) NULL,
    IdProjetoStatus int NOT NULL,
    IdRisco int NOT NULL,
    DataAbertura datetime NOT NULL,
    DataInicio datetime NULL,
    DataEntega datetime NULL,
    DataInclusao datetime NOT NULL,
    DataExclusao datetime NULL,
    DataAlteracao datetime NULL,
    IdUsuarioExclusao int NULL,
    IdUsuarioInclusao int NOT NULL,
    IdUsuarioAlteracao int NULL,
    IdUsuarioAnalista int NULL,
    IdUsuarioDesenvolvedor int NULL,
    NumeroOY varchar(100) NULL,
    DataFatal datetime NULL,
    DataMuro datetime NULL,
    DataLegal datetime NULL,
    DataTermino datetime NULL,
    DemandaLegal bit NOT NULL,
    IdUsuarioPontoFocal int NULL,
    ProjetoNivelOY int NOT NULL,
    CustoHoras decimal(18,2) NULL,
    CustoPorHora decimal(18,2) NULL,
    OutrasInformacoes varchar(4000) NULL,
    FOREIGN KEY (IdRisco) REFERENCES ProjetoRisco (IdProjetoRisco),
    FOREIGN KEY (IdProjetoStatus) REFERENCES ProjetoStatus (IdProjetoStatus),
    FOREIGN KEY (IdUsuarioAlteracao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioAnalista) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioDesenvolvedor) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioExclusao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioInclusao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioPontoFocal) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE IntegrantesProjeto (
    IdIntegranteProjeto INTEGER PRIMARY KEY AUTOINCREMENT,
    IdProjeto int NOT NULL,
    IdUsuarioIntegrante int NOT NULL,
    DataInclusao datetime NOT NULL,
    DataExclusao datetime NULL,
    IdUsuarioInclusao int NOT NULL,
    IdUsuarioExclusao int NULL,
    FOREIGN KEY (IdProjeto) REFERENCES Projeto (IdProjeto),
    FOREIGN KEY (IdUsuarioExclusao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioInclusao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioIntegrante) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE ProjetoComentario (
    IdProjetoComentario INTEGER PRIMARY KEY AUTOINCREMENT,
    IdProjeto int NOT NULL,
    IdUsuarioComentario int NOT NULL,
    Descricao varchar(4000) NOT NULL,
    DataInclusao datetime NOT NULL,
    DataAlteracao datetime NULL,
    DataExclusao datetime NULL,
    IdUsuarioAlteracao int NULL,
    IdUsuarioExclusao int NULL,
    FOREIGN KEY (IdProjeto) REFERENCES Projeto (IdProjeto),
    FOREIGN KEY (IdUsuarioAlteracao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioComentario) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioExclusao) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE ProjetoDocumento (
    IdProjetoDocumento INTEGER PRIMARY KEY AUTOINCREMENT,
    IdProjeto int NOT NULL,
    FluxoPaliativo bit NOT NULL,
    DataInclusao datetime NOT NULL,
    DataAlteracao datetime NULL,
    DataExclusao datetime NULL,
    IdUsuarioInclusao int NOT NULL,
    IdUsuarioExclusao int NULL,
    IdUsuarioAlteracao int NULL,
    FOREIGN KEY (IdProjeto) REFERENCES Projeto (IdProjeto),
    FOREIGN KEY (IdUsuarioAlteracao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioExclusao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioInclusao) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE ProjetoHorasTrabalhadas (
    IdProjetoHorasTrabalhadas INTEGER PRIMARY KEY AUTOINCREMENT,
    IdProjeto int NOT NULL,
    DataTrabalhada datetime NOT NULL,
    MinutosTrabalhados int NOT NULL,
    DataInclusao datetime NOT NULL,
    DataExclusao datetime NULL,
    DataAlteracao datetime NULL,
    IdUsuarioInclusao int NOT NULL,
    IdUsuarioAlteracao int NULL,
    IdUsuarioExclusao int NULL,
    FOREIGN KEY (IdProjeto) REFERENCES Projeto (IdProjeto),
    FOREIGN KEY (IdUsuarioAlteracao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioExclusao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioInclusao) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE QuestionarioEstrategista (
    IdQuestionarioEstrategista INTEGER PRIMARY KEY AUTOINCREMENT,
    NomeQuestionario varchar(100) NOT NULL,
    DataPriorizacao datetime NULL,
    DataAbertura datetime NULL,
    Prioridade int NOT NULL,
    NecessarioTreinamento bit NOT NULL,
    DiasTotais int NOT NULL,
    Descricao varchar(2000) NOT NULL,
    IdCarteira int NOT NULL,
    IdAssunto int NOT NULL,
    IdQuestionarioRisco int NOT NULL,
    IdResponsavelParametrizacao int NOT NULL,
    IdResponsavelHomologacao int NOT NULL,
    IdResponsavelTreinamento int NULL,
    IdResponsavelImplantacao int NOT NULL,
    IdQuestionarioEtapa int NOT NULL,
    IdUsuarioCriacao int NOT NULL,
    IdUsuarioExclusao int NULL,
    IdUsuarioPriorizacao int NULL,
    SLAParametrizacao int NOT NULL,
    SLAHomologacao int NOT NULL,
    SLATreinamento int NULL,
    SLAImplantacao int NOT NULL,
    DataInclusao datetime NOT NULL,
    DataExclusao datetime NULL,
    DataAlteracao datetime NULL,
    DataImplantacao datetime NULL,
    FOREIGN KEY (IdAssunto) REFERENCES Assunto (IdAssunto),
    FOREIGN KEY (IdCarteira) REFERENCES Carteira (IdCarteira),
    FOREIGN KEY (IdQuestionarioEtapa) REFERENCES QuestionarioEtapa (IdQuestionarioEtapa),
    FOREIGN KEY (IdQuestionarioRisco) REFERENCES QuestionarioRisco (IdQuestionarioRisco),
    FOREIGN KEY (IdUsuarioCriacao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioExclusao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioPriorizacao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdResponsavelHomologacao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdResponsavelImplantacao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdResponsavelParametrizacao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdResponsavelTreinamento) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE QuestionarioDocumentos (
    IdQuestionarioDocumentos INTEGER PRIMARY KEY AUTOINCREMENT,
    NomeArquivo varchar(100) NOT NULL,
    Descricao varchar(100) NOT NULL,
    NomeOriginal varchar(100) NOT NULL,
    Extensao varchar(100) NOT NULL,
    Tamanho int NOT NULL,
    ContentType varchar(100) NOT NULL,
    QuestionarioDocumentoBin blob NOT NULL,
    DataInclusao datetime NOT NULL,
    DataExclusao datetime NULL,
    DataAlteracao datetime NULL,
    IdUsuarioCriacao int NOT NULL,
    IdUsuarioAlteracao int NULL,
    IdUsuarioExclusao int NULL,
    IdQuestionarioEstrategista int NOT NULL,
    FOREIGN KEY (IdQuestionarioEstrategista) REFERENCES QuestionarioEstrategista (IdQuestionarioEstrategista),
    FOREIGN KEY (IdUsuarioAlteracao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioCriacao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioExclusao) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE TemplateCategoria (
    IdCategoria INTEGER PRIMARY KEY AUTOINCREMENT,
    Nome varchar(100) NOT NULL,
    Descricao varchar(100) NOT NULL,
    DataInclusao datetime NOT NULL,
    DataExclusao datetime NULL,
    DataAlteracao datetime NULL,
    IdUsuarioCriacao int NOT NULL,
    IdUsuarioAlteracao int NULL,
    IdUsuarioExclusao int NULL,
    FOREIGN KEY (IdUsuarioAlteracao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioCriacao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioExclusao) REFERENCES Usuario (IdUsuario)
);

CREATE TABLE TemplateDocumento (
    IdTemplateDocumento INTEGER PRIMARY KEY AUTOINCREMENT,
    IdTemplateCategoria int NOT NULL,
    NomeArquivo varchar(100) NOT NULL,
    Descricao varchar(2000) NOT NULL,
    NomeOriginal varchar(100) NOT NULL,
    Extensao varchar(100) NOT NULL,
    Tamanho int NOT NULL,
    ContentType varchar(100) NOT NULL,
    TemplateDocumentoBin blob NOT NULL,
    DataInclusao datetime NOT NULL,
    DataExclusao datetime NULL,
    DataAlteracao datetime NULL,
    IdUsuarioCriacao int NOT NULL,
    IdUsuarioAlteracao int NULL,
    IdUsuarioExclusao int NULL,
    FOREIGN KEY (IdTemplateCategoria) REFERENCES TemplateCategoria (IdCategoria),
    FOREIGN KEY (IdUsuarioAlteracao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioCriacao) REFERENCES Usuario (IdUsuario),
    FOREIGN KEY (IdUsuarioExclusao) REFERENCES Usuario (IdUsuario)
);


-- ---------------------------------------------------------------------------------------------
-- Seed rows: lookups and fixed users that the site reads by id and no screen creates.
-- Dates are ISO 8601 text (the System.Data.SQLite default); bit columns are 0/1.
-- Live rows have DataExclusao NULL.
-- ---------------------------------------------------------------------------------------------

-- Area: required by every Usuario (IdArea).
INSERT INTO Area (IdArea, Nome, Descricao, DataInclusao, DataExclusao, DataAlteracao) VALUES
    (1, 'Operações', 'Área de Operações', '2025-01-02 09:00:00', NULL, NULL);

-- Perfil: ids per EnumPerfil (1 Master, 2 Gerente). UsuarioController lists Ativo = 1 ones.
INSERT INTO Perfil (IdPerfil, Nome, Ativo, Comportamento, DataInclusao, DataExclusao, DataAlteracao) VALUES
    (1, 'Master', 1, NULL, '2025-01-02 09:00:00', NULL, NULL),
    (2, 'Gerente', 1, NULL, '2025-01-02 09:00:00', NULL, NULL);

-- Usuario: 1 is the logged user the controllers hard-code (IdUsuario 1, IdPerfil 1, no parent);
-- LoginController lets in an active user whose Funcional and Senha match (1 / portal1). 2 is a
-- Gerente; IdUsuarioPai NULL puts both in the "gerências" list that posts are shared with
-- (users with DataExclusao NULL and IdUsuarioPai NULL).
INSERT INTO Usuario (IdUsuario, Nome, Funcional, RACF, Senha, Email, Telefone, Cargo, IdUsuarioPai,
                     Ativo, Master, Terceiro, DataInclusao, DataExclusao, DataAlteracao, DataUltimaUtilizacao,
                     IdArea, IdPerfil) VALUES
    (1, 'Joana Pereira', 1, 'JPEREIRA', 'portal1', 'joana.pereira@example.com', '(11) 3000-0001', 'Superintendente', NULL,
     1, 1, 0, '2025-01-02 09:00:00', NULL, NULL, NULL, 1, 1),
    (2, 'Carlos Souza', 2, 'CSOUZA', 'portal2', 'carlos.souza@example.com', '(11) 3000-0002', 'Gerente', NULL,
     1, 0, 0, '2025-01-02 09:00:00', NULL, NULL, NULL, 1, 2);

-- Parametro 1-4: the questionnaire SLAs in days, read by id (EnumSLAParametroQuestionario) and
-- converted with Convert.ToInt32, so Valor must be an integer.
INSERT INTO Parametro (Id, Nome, Valor, DataInclusao, DataExclusao, DataAlteracao) VALUES
    (1, 'SLA Parametrização', '5', '2025-01-02 09:00:00', NULL, NULL),
    (2, 'SLA Homologação', '3', '2025-01-02 09:00:00', NULL, NULL),
    (3, 'SLA Treinamento', '2', '2025-01-02 09:00:00', NULL, NULL),
    (4, 'SLA Implantação', '1', '2025-01-02 09:00:00', NULL, NULL);

-- QuestionarioEtapa: ids and descriptions of EnumsQuestionarioEtapa (a new questionnaire gets 5).
INSERT INTO QuestionarioEtapa (IdQuestionarioEtapa, NomeQuestionarioEtapa) VALUES
    (1, 'Paramentrização'),
    (2, 'Homologação'),
    (3, 'Treinamento'),
    (4, 'Implantação'),
    (5, 'A Iniciar');

-- QuestionarioRisco: EnumsQuestionarioRisco (a new questionnaire gets 1).
INSERT INTO QuestionarioRisco (IdQuestionarioRisco, NomeQuestionarioRisco) VALUES
    (1, 'A iniciar'),
    (2, 'Em andamento'),
    (3, 'Risco de atraso'),
    (4, 'Atrasado'),
    (5, 'Concluído');

-- NivelCompartilhamento: EnumNivelCompartilhamento (1 = everyone, 2 = chosen managers).
INSERT INTO NivelCompartilhamento (IdNivelCompartilhamento, Descricao, DataInclusao, DataExclusao, DataAlteracao, IdUsuarioInclusao) VALUES
    (1, 'Todos', '2025-01-02 09:00:00', NULL, NULL, 1),
    (2, 'Gerencial', '2025-01-02 09:00:00', NULL, NULL, 1);

-- Carteira and Assunto: the questionnaire form lists those with DataExclusao NULL and Ativo = 1.
INSERT INTO Carteira (IdCarteira, NomeCarteira, DataExclusao, Ativo) VALUES
    (1, 'Carteira Operações', NULL, 1);
INSERT INTO Assunto (IdAssunto, NomeAssunto, DataExclusao, Ativo) VALUES
    (1, 'Processos internos', NULL, 1);

-- ProjetoStatus: EnumsStatusProjeto.
INSERT INTO ProjetoStatus (IdProjetoStatus, DescricaoProjetoStatus, DataInclusao, DataAlteracao, DataExclusao,
                           IdUsuarioInclusao, IdUsuarioAlteracao, IdUsuarioExclusao) VALUES
    (1, 'EM ANDAMENTO', '2025-01-02 09:00:00', NULL, NULL, 1, NULL, NULL),
    (2, 'PAUSADO', '2025-01-02 09:00:00', NULL, NULL, 1, NULL, NULL),
    (3, 'CANCELADO', '2025-01-02 09:00:00', NULL, NULL, 1, NULL, NULL),
    (4, 'DESENVOLVIMENTO', '2025-01-02 09:00:00', NULL, NULL, 1, NULL, NULL),
    (5, 'IMPLANTAÇÃO', '2025-01-02 09:00:00', NULL, NULL, 1, NULL, NULL),
    (6, 'HOMOLOGAÇÃO', '2025-01-02 09:00:00', NULL, NULL, 1, NULL, NULL);

-- ProjetoRisco: EnumsProjetoRisco.
INSERT INTO ProjetoRisco (IdProjetoRisco, DescricaoProjetoRisco, DataInclusao, DataAlteracao, DataExclusao,
                          IdUsuarioInclusao, IdUsuarioAlteracao, IdUsuarioExclusao) VALUES
    (1, 'A iniciar', '2025-01-02 09:00:00', NULL, NULL, 1, NULL, NULL),
    (2, 'Em andamento', '2025-01-02 09:00:00', NULL, NULL, 1, NULL, NULL),
    (3, 'Risco de atraso', '2025-01-02 09:00:00', NULL, NULL, 1, NULL, NULL),
    (4, 'Atrasado', '2025-01-02 09:00:00', NULL, NULL, 1, NULL, NULL),
    (5, 'Concluído', '2025-01-02 09:00:00', NULL, NULL, 1, NULL, NULL);

-- TemplateCategoria: the template page lists categories with DataExclusao NULL.
INSERT INTO TemplateCategoria (IdCategoria, Nome, Descricao, DataInclusao, DataExclusao, DataAlteracao,
                               IdUsuarioCriacao, IdUsuarioAlteracao, IdUsuarioExclusao) VALUES
    (1, 'Modelos gerais', 'Modelos de documentos de uso geral', '2025-01-02 09:00:00', NULL, NULL, 1, NULL, NULL);

-- Projeto 1: no screen creates projects; ProjController.EditarProjeto edits it (status, risk,
-- analyst, lead developer, focal point, costs and ProjetoNivelOY per EnumsNivelPrioridade all set).
INSERT INTO Projeto (IdProjeto, NomeProjeto, PercentualConclusao, IdProjetoStatus, IdRisco,
                     DataAbertura, DataInicio, DataEntega, DataInclusao, DataExclusao, DataAlteracao,
                     IdUsuarioExclusao, IdUsuarioInclusao, IdUsuarioAlteracao, IdUsuarioAnalista, IdUsuarioDesenvolvedor,
                     NumeroOY, DataFatal, DataMuro, DataLegal, DataTermino, DemandaLegal, IdUsuarioPontoFocal,
                     ProjetoNivelOY, CustoHoras, CustoPorHora, OutrasInformacoes) VALUES
    (1, 'Portal de Operações', '25', 1, 2,
     '2025-01-06 09:00:00', '2025-01-13 00:00:00', '2025-06-30 00:00:00', '2025-01-06 09:00:00', NULL, NULL,
     NULL, 1, NULL, 2, 2,
     'OY-0001', '2025-07-31 00:00:00', '2025-06-15 00:00:00', '2025-07-15 00:00:00', '2025-06-30 00:00:00', 0, 1,
     2, 120.00, 85.50, 'Projeto piloto do portal.');

-- Project member matching the lead developer above (the editor offers only selected members as lead).
INSERT INTO IntegrantesProjeto (IdIntegranteProjeto, IdProjeto, IdUsuarioIntegrante, DataInclusao, DataExclusao,
                                IdUsuarioInclusao, IdUsuarioExclusao) VALUES
    (1, 1, 2, '2025-01-06 09:00:00', NULL, 1, NULL);

-- Posts for the Home page and the posts list: user 1 (Master) sees every post with DataExclusao
-- NULL; other users see the posts linked to them (or to their parent) in PostNivelCompartUsuario.
INSERT INTO Post (IdPost, Titulo, Descricao, DataInclusao, DataExclusao, DataAlteracao, Terceiros,
                  IdUsuarioCriacao, IdNivelCompartilhamento) VALUES
    (1, 'Bem-vindos ao Portal de Operações', '<p>Este é o novo portal da área de Operações.</p>',
     '2025-01-06 10:00:00', NULL, NULL, 0, 1, 1),
    (2, 'Reunião de gerentes', '<p>A reunião mensal de gerentes será na primeira segunda-feira do mês.</p>',
     '2025-01-07 10:00:00', NULL, NULL, 0, 2, 2);

INSERT INTO PostNivelCompartUsuario (IdPostNivelCompartUsuario, IdPost, IdUsuarioCompartilhado) VALUES
    (1, 1, 1),
    (2, 1, 2),
    (3, 2, 1),
    (4, 2, 2);

INSERT INTO PostComentario (IdPostComentario, IdPost, IdUsuarioComentario, Descricao, DataInclusao,
                            IdUsuarioExclusao, DataExclusao, DataAlteracao) VALUES
    (1, 1, 2, 'Ótima notícia!', '2025-01-06 11:00:00', NULL, NULL, NULL);
