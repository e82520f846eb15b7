-- Esquema de la base SQLite; se crea al abrir una base vacía.
CREATE TABLE Countries (Id INTEGER PRIMARY KEY, Name TEXT NOT NULL);
CREATE TABLE Provinces (Id INTEGER PRIMARY KEY, Name TEXT NOT NULL, CountryId INTEGER NOT NULL REFERENCES Countries (Id));

CREATE TABLE Clients (Id INTEGER PRIMARY KEY, Name TEXT, DocType TEXT NOT NULL, DocNumber TEXT NOT NULL, Sex TEXT, BirthDate DATE);
CREATE TABLE Users (Id INTEGER PRIMARY KEY, User TEXT NOT NULL UNIQUE, DocType TEXT, DocNumber TEXT, Sex TEXT, Policy TEXT, BirthDate DATE);
CREATE TABLE Addresses (Id INTEGER PRIMARY KEY, ClientId INTEGER NOT NULL REFERENCES Clients (Id), Address TEXT, Floor INTEGER, Apartment TEXT, Locality TEXT, ZipCode TEXT, ProvinceId INTEGER REFERENCES Provinces (Id));
CREATE TABLE EMails (Id INTEGER PRIMARY KEY, ClientId INTEGER NOT NULL REFERENCES Clients (Id), Mail TEXT NOT NULL);
CREATE TABLE PhoneNumbers (Id INTEGER PRIMARY KEY, ClientId INTEGER NOT NULL REFERENCES Clients (Id), CountryCodeNumber INTEGER, ProvinceCodeNumber INTEGER, Number INTEGER NOT NULL, InternalNumber INTEGER);

CREATE TABLE Policies (Id INTEGER PRIMARY KEY, PolicyNumber TEXT NOT NULL UNIQUE, ApplicationId TEXT, ClientId INTEGER NOT NULL REFERENCES Clients (Id), Status TEXT, ValidFrom DATE, ValidTo DATE);
CREATE TABLE Coverages (Id INTEGER PRIMARY KEY, PolicyId INTEGER NOT NULL REFERENCES Policies (Id), Description TEXT NOT NULL, InsuredAmount DECIMAL);
CREATE TABLE Payments (Id INTEGER PRIMARY KEY, PolicyId INTEGER NOT NULL REFERENCES Policies (Id), PaymentDate DATE NOT NULL, Amount DECIMAL NOT NULL);
CREATE TABLE MovementHistory (Id INTEGER PRIMARY KEY, PolicyNumber TEXT NOT NULL, Cover INTEGER NOT NULL, TransactionType INTEGER NOT NULL, MovementDate DATE, Description TEXT, Amount DECIMAL);

CREATE TABLE TransactionTypes (Id INTEGER PRIMARY KEY, Description TEXT NOT NULL);
CREATE TABLE TransactionStates (Id INTEGER PRIMARY KEY, Description TEXT NOT NULL);
CREATE TABLE TransactionRequests (Id INTEGER PRIMARY KEY, TransactionTypeId INTEGER NOT NULL REFERENCES TransactionTypes (Id), TransactionStateId INTEGER NOT NULL REFERENCES TransactionStates (Id), RequestDate DATETIME, PolicyId INTEGER NOT NULL REFERENCES Policies (Id));
CREATE TABLE ChangeAddressRequests (Id INTEGER PRIMARY KEY, TransactionRequestId INTEGER NOT NULL REFERENCES TransactionRequests (Id), Address TEXT, Apartment TEXT, Floor INTEGER, Locality TEXT, ZipCode TEXT, ProvinceId INTEGER REFERENCES Provinces (Id));
CREATE TABLE ChangePhoneRequests (Id INTEGER PRIMARY KEY, TransactionRequestId INTEGER NOT NULL REFERENCES TransactionRequests (Id), Number INTEGER, CountryCodeNumber INTEGER, ProvinceCodeNumber INTEGER, InternalNumber INTEGER);
CREATE TABLE ChangeMailRequests (Id INTEGER PRIMARY KEY, TransactionRequestId INTEGER NOT NULL REFERENCES TransactionRequests (Id), Mail TEXT NOT NULL, Confirm BOOLEAN NOT NULL DEFAULT 0, Token TEXT NOT NULL UNIQUE);

CREATE TABLE GroupsDoc (Id INTEGER PRIMARY KEY, Name TEXT NOT NULL);
CREATE TABLE FormClients (Id INTEGER PRIMARY KEY, GroupId INTEGER REFERENCES GroupsDoc (Id), Name TEXT NOT NULL, Description TEXT, FileName TEXT);
CREATE TABLE Faqs (Id INTEGER PRIMARY KEY, Question TEXT NOT NULL, Answer TEXT NOT NULL);
CREATE TABLE DocumentLetters (Id INTEGER PRIMARY KEY, ClientId INTEGER NOT NULL REFERENCES Clients (Id), Name TEXT NOT NULL, LetterDate DATE, Downloaded BOOLEAN NOT NULL DEFAULT 0);
CREATE TABLE SignatureRequests (Id INTEGER PRIMARY KEY, PolicyId INTEGER NOT NULL REFERENCES Policies (Id), DocumentType INTEGER, DocumentTypeDescription TEXT, DestinationContent TEXT, DocumentId TEXT, DocumentName TEXT, Status TEXT NOT NULL DEFAULT 'Pendiente', EmmissionDate DATE, AcceptanceDeadline DATE, DocumentDate DATE, SignatureOnlineUser TEXT, SignatureOnlineDate DATETIME);

INSERT INTO Countries (Id, Name) VALUES (9, 'Argentina');
INSERT INTO Provinces (Id, Name, CountryId) VALUES
 (1, 'Buenos Aires', 9), (2, 'Ciudad Autónoma de Buenos Aires', 9), (3, 'Catamarca', 9), (4, 'Chaco', 9),
 (5, 'Chubut', 9), (6, 'Córdoba', 9), (7, 'Corrientes', 9), (8, 'Entre Ríos', 9), (9, 'Formosa', 9),
 (10, 'Jujuy', 9), (11, 'La Pampa', 9), (12, 'La Rioja', 9), (13, 'Mendoza', 9), (14, 'Misiones', 9),
 (15, 'Neuquén', 9), (16, 'Río Negro', 9), (17, 'Salta', 9), (18, 'San Juan', 9), (19, 'San Luis', 9),
 (20, 'Santa Cruz', 9), (21, 'Santa Fe', 9), (22, 'Santiago del Estero', 9),
 (23, 'Tierra del Fuego, Antártida e Islas del Atlántico Sur', 9), (24, 'Tucumán', 9);

INSERT INTO TransactionStates (Id, Description) VALUES (1, 'Pendiente');
INSERT INTO TransactionTypes (Id, Description) VALUES
 (1, 'Cambio de domicilio particular'), (2, 'Cambio de domicilio de cobro'),
 (3, 'Cambio de teléfono laboral'), (4, 'Cambio de teléfono particular'), (5, 'Cambio de teléfono celular'),
 (7, 'Cambio de mail'), (8, 'Firma online de documentación');
