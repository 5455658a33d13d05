// Classes built in other parts of the suite, reached through the project reference's alias.
// Adler32 is built in 007 (Valrozo.Documents.Pdf); 011's copy stays out of the build.
extern alias pdf;
global using Adler32 = pdf::Adler32;
