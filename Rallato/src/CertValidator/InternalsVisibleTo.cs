using System.Runtime.CompilerServices;

// Perio (Rallato.Perio) keeps its own CertificateChecker and checks signatures with these helpers.
[assembly: InternalsVisibleTo("Rallato.Perio")]
