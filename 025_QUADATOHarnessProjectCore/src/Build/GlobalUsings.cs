// QUADATO.Harness.CodeGenAttributes and
// QUADATO.Harness.Core.Attributes both declare ForceRefreshAttribute, and the files import both
// namespaces; the project's property refresh marker is 020's (QUADATO.Harness.Core.Attributes).
global using ForceRefreshAttribute = QUADATO.Harness.Core.Attributes.ForceRefreshAttribute;
