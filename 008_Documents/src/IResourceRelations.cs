/*
 * Contract for relation handling: opening a Uri, resolving or creating a relation between Uris by
 * relation type, and registering a Uri under a type.
 */
using System;

internal interface IResourceRelations
{
    void Open(Uri uri);
    Uri ResolveRelation(string relationType, Uri sourceUri, Uri targetUri);
    Uri CreateRelation(string relationType, Uri sourceUri, string target, string contentType, string id);
    void Register(string relationType, Uri uri);
}
