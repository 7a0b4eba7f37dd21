CREATE TABLE [Photos] (
    [Id] INT NOT NULL PRIMARY KEY,
    [Name] NVARCHAR(200) NOT NULL,
    [Title] NVARCHAR(200),
    [Genre] NVARCHAR(50),
    [Album] NVARCHAR(200),
    [Tags] NVARCHAR(400),
    [Date] DATE,
    [Type] NVARCHAR(20)
);
