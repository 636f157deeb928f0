/*
 * Sends QueryEx and Status requests to a SOAP search service and turns the QueryEx response into
 * indexed results. a(queryText) writes a QueryPacket from the settings in the fields and in
 * properties, adding sections chosen by HasVersion from version. It then reads elapsed time and
 * totals from the response schema and copies the Results part into resultsXml. Results are read by
 * index afterwards: LoadResult fills currentProperties and resultType from one result, e(int)
 * copies them into resultProperties as the selection, and a(int, String) looks up a single value.
 * Options go through c5, which refuses some settings unless version carries the needed bit.
 */
namespace nsoftware.core {
    using System;

    internal class ibr30cv : ibr30a9 {
        private bool enableStemming, ignoreAllNoiseQuery, trimDuplicates;
        private bool capitalizeFirstLetters, highlightQuerySuggestions, implicitAnd;
        private bool preQuerySuggestions, includeHighConfidenceResults, includeRelevantResults, includeSpecialTermResults;
        private bool totalResultsExact;
        /// <summary>
        /// resultIndex and resultCount describe the last QueryEx response; resultCount stays 0
        /// until a response with Results has been read.
        /// </summary>
        private int resubmitFlags, spellCheck, resultProvider, maxResults, startAt, resultIndex, resultCount, queryType, version, elapsedTime, totalResults;
        /// <summary>
        /// resultsXml holds only the Results part of the last response, and every LoadResult reads
        /// from it.
        /// </summary>
        private ibr30df resultsXml;
        private nsoftware.core.j2cs.ibr30b properties = new nsoftware.core.j2cs.ibr30b();
        private nsoftware.core.j2cs.ibr30b resultProperties = new nsoftware.core.j2cs.ibr30b();
        /// <summary>
        /// currentProperties is refilled by each LoadResult, while resultProperties keeps the copy
        /// made for the selected result.
        /// </summary>
        private nsoftware.core.j2cs.ibr30b currentProperties = new nsoftware.core.j2cs.ibr30b();
        private ibr30dr statusText = new ibr30dr();
        private ibr30dr resultType = new ibr30dr();
        private ibr30bo events = null;

        public ibr30cv(Object owner, Object config) : base(owner, config) {
            // Events reach the owner only when it is an ibr30bo; an ibr30b6 from the reset is
            // swallowed so construction does not fail on it.
            if(owner is ibr30bo) events = (ibr30bo) owner;

            resultsXml = new ibr30df(null, config);
            resultsXml.f(true);
            try { e(); } catch(ibr30b6) {}
        }

        public bool g() { return enableStemming; }
        public bool d() { return ignoreAllNoiseQuery; }
        public bool m() { return trimDuplicates; }
        public int c() { return maxResults; }        
        public int f() { return startAt; }
        public int h() { return resultIndex; }
        public int b() { return queryType; }
        public int j() { return version; }
        public int i() { return resultCount; }
        public int a() { return totalResults; }
        public void e(bool value) { enableStemming = value; }
        public void c(bool value) { ignoreAllNoiseQuery = value; }
        public void d(bool value) { trimDuplicates = value; }
        public void f(int value) { maxResults = value; }
        public void d(int value) { startAt = value; }
        /// <summary>
        /// Selecting 0 with no results is accepted and does nothing, so a(queryText) can call e(0)
        /// after an empty response; any other index outside 0 to resultCount-1 throws 912.
        /// </summary>
        public void e(int index) {
            int position; 
            ibr30u property;

            if(resultCount == 0 && index == 0) return;
            if(index < 0 || index >= resultCount) throw new ibr30b6(912, "The index is out of range.");

            resultIndex = index;            
            resultProperties.Clear();
            LoadResult(resultsXml, index);

            for(position = 0; position < currentProperties.a(); position++) {
                property = (ibr30u) currentProperties.d(position);

                // resultProperties gets its own ibr30u objects with the same name and value
                // instead of sharing the entries of currentProperties.
                ibr30u copy = new ibr30u();
                copy.b( property.c() );
                copy.a( property.a() );
                resultProperties.Add(copy);
            }
        }

        public void b(int value) { queryType = value; }
        public void g(int value) { version = value; }
        /// <summary>
        /// Reloads result index on every call, so currentProperties and the ResultType option
        /// switch to that result while resultIndex and resultProperties keep the selection; 909 is
        /// thrown when no property name compares equal.
        /// </summary>
        public String a(int index, String name) {
            int position;
            ibr30u property;

            if(index < 0 || index >= resultCount) throw new ibr30b6(912, "The index is out of range.");
            LoadResult(resultsXml, index);

            for(position = 0; position < currentProperties.a(); position++) {
                property = (ibr30u) currentProperties.d(position);
                if(((ibr30hn)this).i(property.c(), name) == 0) return property.a();
            }

            throw new ibr30b6(909, "The property with the specified name was not found.");
        }

        /// <summary>
        /// Results are addressed 1-based, so index 0 reads Results/[1]; each child at positions 1
        /// to document.w() becomes one ibr30u, named from document.r() and valued from
        /// document.n(), in document order.
        /// </summary>
        private void LoadResult(ibr30df document, int index) {
            ibr30dr path = new ibr30dr();
            ibr30dr propertyPath = new ibr30dr();

            path.j("/soap:Envelope/soap:Body/QueryExResponse/QueryExResult/diffgr:diffgram/Results/");
            path.k("[");
            path.d( index+1 );
            path.k("]");
            document.n(path.a());

            currentProperties.Clear();
            // resultType is taken from the result node itself, before the path moves on to its
            // children.
            resultType.j( document.r() );

            for(int count = document.w(), position = 0; position < count; position++) {
                propertyPath.j( path.a() );
                propertyPath.k("/[");
                propertyPath.d(position+1);
                propertyPath.k("]");
                document.n(propertyPath.a());

                ibr30u property = new ibr30u();
                property.b( document.r() );
                property.a( document.n() );
                currentProperties.Add(property);
            }
        }

        public nsoftware.core.j2cs.ibr30b n() { return properties; }
        public nsoftware.core.j2cs.ibr30b o() { return resultProperties; }
        /// <summary>
        /// Sends a Status request in the urn:Microsoft.Search namespace and returns the
        /// StatusResult text, which is also kept in statusText; v gets abg.a() when HasVersion(5)
        /// holds, else abh.a().
        /// </summary>
        public String k() {
            ax("MethodNamespacePrefix=");
            aa("Status");
            w( z() );
            p( v() );

            ab("urn:Microsoft.Search");
            x("urn:Microsoft.Search/Status");
            if(HasVersion(5)) v( abg.a() );
            else v(abh.a());

            y("/soap:Envelope/soap:Body/StatusResponse/StatusResult");
            statusText.j( ah() );
            return statusText.a();
        }

        public void a(String queryText) {
            ibr30dr query = new ibr30dr();
            ibr30dr sortBy = new ibr30dr();

            // Both checks run before anything is built: aw of v() and of ad() must not be 0, or
            // 909 is thrown.
            if(aw( v()) == 0) throw new ibr30b6(909, "The User provided is invalid.");
            if(aw( ad()) == 0) throw new ibr30b6(909, "The URL provided is invalid.");

            y();
            ax("MethodNamespacePrefix=");
            aa("QueryEx");
            w( z() );
            p( v() );
            
            // HasVersion(5) holds for version 0 and 2 (bits 1 and 4), choosing the first namespace
            // pair; every other version gets the second pair.
            if(HasVersion(5)) {
                ab("http://microsoft.com/webservices/SharePoint/QueryService");
                x("http://microsoft.com/webservices/SharePoint/QueryService/QueryEx");
            }
            else {
                ab("http://microsoft.com/webservices/OfficeServer/QueryService");
                x("http://microsoft.com/webservices/OfficeServer/QueryService/QueryEx");
            }

            query.j("<QueryPacket>");
            query.k("<Query>");
            query.k("<Context>");
            query.k("<QueryText type='");
            // queryType 0 gives STRING and any other value gives MSSQLFT.
            query.k( (queryType == 0) ? "STRING" : "MSSQLFT");
            query.k("'>");
            query.g( queryText );
            query.k("</QueryText>");
            query.k("</Context>");

            // Every property is requested; only those with a non-zero sort direction also add a
            // SortByProperty, 1 as Ascending and any other non-zero value as Descending, collected
            // in sortBy and written after the Properties element when there is at least one.
            if(properties.a() > 0) {
                query.k("<Properties>");
                for(int position = 0; position < properties.a(); position++) {
                    ibr30f2 property = (ibr30f2) properties.d(position);
                    query.k("<Property name='");
                    query.k(property.b());
                    query.k("'></Property>");

                    if(property.c() != 0) {
                        sortBy.k("<SortByProperty name='");
                        sortBy.k(property.b());
                        sortBy.k("' Direction='");
                        sortBy.k( (property.c() == 1) ? "Ascending" : "Descending" );
                        sortBy.k("'></SortByProperty>");
                    }
                }
                query.k("</Properties>");
            }
            if(sortBy.e() > 0) {
                query.k("<SortByProperties>");
                query.k(sortBy.a());
                query.k("</SortByProperties>");
            }

            // Range uses startAt and maxResults as stored, which e() sets to 1 and 0.
            query.k("<Range>");
                query.k("<StartAt>");
                query.d(startAt);
                query.k("</StartAt>");
                query.k("<Count>");
                query.d(maxResults);
                query.k("</Count>");
                query.k("</Range>");
                query.k("<EnableStemming>");
                query.k(enableStemming ? "true" : "false");
                query.k("</EnableStemming>");

            // HasVersion(8) holds only for version 3.
            if(HasVersion(8)) {
                query.k("<CapitalizeFirstLetters>");
                query.k(capitalizeFirstLetters ? "true" : "false");
                query.k("</CapitalizeFirstLetters>");
                query.k("<EnableSpellcheck>");
                // spellCheck 1 gives suggest, 2 gives on and any other value off.
                if(spellCheck == 1) query.k("suggest");
                else if(spellCheck == 2) query.k("on");
                else query.k("off");
                query.k("</EnableSpellcheck>");
                query.k("<HighlightQuerySuggestions>");
                query.k(highlightQuerySuggestions ? "true" : "false");
                query.k("</HighlightQuerySuggestions>");
                query.k("<PreQuerySuggestions>");
                query.k(preQuerySuggestions ? "true" : "false");
                query.k("</PreQuerySuggestions>");
                query.k("<ResubmitFlags>");
                // Each set bit of resubmitFlags adds one ResubmitFlag in the fixed order 1, 16, 8,
                // 2, 4: 6 gives EnableSpellcheckOnResubmit then EnableSpellcheckSuggestOnResubmit,
                // and 0 leaves ResubmitFlags empty.
                if((resubmitFlags & 1) != 0) {
                    query.k("<ResubmitFlag value='NoResubmit'/>");
                }
                if((resubmitFlags & 16) != 0) {
                    query.k("<ResubmitFlag value='AddSynonymsAutomatically'/>");
                }
                if((resubmitFlags & 8) != 0) {
                    query.k("<ResubmitFlag value='EnableStemmingOnResubmit'/>");
                }
                if((resubmitFlags & 2) != 0) {
                    query.k("<ResubmitFlag value='EnableSpellcheckOnResubmit'/>");
                }
                if((resubmitFlags & 4) != 0) {
                    query.k("<ResubmitFlag value='EnableSpellcheckSuggestOnResubmit'/>");
                }
                query.k("</ResubmitFlags>");
                query.k("<ResultProvider>");
                // A resultProvider outside 0 to 2 leaves ResultProvider empty.
                if( resultProvider == 0) query.k("Default");
                else if( resultProvider == 1) query.k("SharePointSearch");
                else if( resultProvider == 2) query.k("FASTSearch");
                query.k("</ResultProvider>");
            }

            // HasVersion(10) holds for version 1 and 3 (bits 2 and 8).
            if(HasVersion(10)) {
                query.k("<IncludeHighConfidenceResults>");
                query.k(includeHighConfidenceResults ? "true" : "false");
                query.k("</IncludeHighConfidenceResults>");
                query.k("<ImplicitAndBehavior>");
                query.k(implicitAnd ? "true" : "false");
                query.k("</ImplicitAndBehavior>");
                query.k("<IncludeSpecialTermResults>");
                query.k(includeSpecialTermResults ? "true" : "false");
                query.k("</IncludeSpecialTermResults>");
            }
                // These three flags are written for every version.
                query.k("<TrimDuplicates>");
                query.k(trimDuplicates ? "true" : "false");
                query.k("</TrimDuplicates>");
                query.k("<IgnoreAllNoiseQuery>");
                query.k(ignoreAllNoiseQuery ? "true" : "false");
                query.k("</IgnoreAllNoiseQuery>");
                query.k("<IncludeRelevantResults>");
                query.k(includeRelevantResults ? "true" : "false");
                query.k("</IncludeRelevantResults>");
            query.k("</Query>");
            query.k("</QueryPacket>");

            c(query);

            g("queryXml", query.a());

            if(HasVersion(5)) v( abg.a() );
            else v(abh.a());

            // Result state is cleared before the response is read, so a response without Results
            // leaves resultCount at 0.
            resultIndex = 0;
            resultCount = 0;
            resultProperties.Clear();

            ibr30dr node = new ibr30dr();
            y("/soap:Envelope/soap:Body/QueryExResponse/QueryExResult/xs:schema/xs:element");
            node.j( o("ElapsedTime") );
            elapsedTime = node.d();
            totalResults = 0;
            totalResultsExact = true;

            // TotalRows is summed and IsTotalRowsExact ANDed over every xs:choice child: children
            // with 10 and 5 rows, exact True and False, give totalResults 15 and totalResultsExact
            // false; with no children they stay 0 and true.
            y("/soap:Envelope/soap:Body/QueryExResponse/QueryExResult/xs:schema/xs:element/xs:complexType/xs:choice");
            int choiceCount = an();
            for(int position = 0; position < choiceCount; position++) {
                node.j("/soap:Envelope/soap:Body/QueryExResponse/QueryExResult/xs:schema/xs:element/xs:complexType/xs:choice/[");
                node.d(position+1);
                node.k("]");
                y( node.a() );

                node.j( o("TotalRows") );
                totalResults += node.d();
                node.j( o("IsTotalRowsExact") );
                totalResultsExact = (totalResultsExact & node.d("True"));
            }

            // node keeps the Results path while y("/") moves back to the root so that a0() covers
            // the whole response for resultsXml; if the path is not found there the method returns
            // with no results.
            node.j("/soap:Envelope/soap:Body/QueryExResponse/QueryExResult/diffgr:diffgram/Results");
            y("/");
            ibr30dr resultXml = new ibr30dr();
            resultXml.j( a0() );
            resultsXml.o();
            resultsXml.f(true);
            resultsXml.r( resultXml.a() );
            if(!resultsXml.h( node.a())) return;
            resultsXml.n( node.a() );

            // resultCount is the number of Results children, and result 0 is selected at once.
            resultCount = resultsXml.w();
            e(0);
        }

        /// <summary>
        /// Restores defaults: resubmitFlags and startAt 1, includeRelevantResults, trimDuplicates,
        /// ignoreAllNoiseQuery and enableStemming true, the other numbers 0 and flags false, and an
        /// emptied resultsXml, before the base reset.
        /// </summary>
        public void e() {
            resultType.j("");
            properties.Clear();
            resultProperties.Clear();
            currentProperties.Clear();
            statusText.j("");

            resultCount = resultIndex = 0;
            resubmitFlags = 1;
            resultProvider = maxResults = queryType = version = spellCheck = elapsedTime = totalResults = 0;
            startAt = 1;
            totalResultsExact = true;
            capitalizeFirstLetters = includeSpecialTermResults = highlightQuerySuggestions = includeHighConfidenceResults = implicitAnd = preQuerySuggestions = false;
            includeRelevantResults = trimDuplicates = ignoreAllNoiseQuery = enableStemming = true;

            resultsXml.o();
            resultsXml.f(true);
            base.e();
        }

        /// <summary>
        /// Maps version 0 to 3 to bits 1, 2, 4 and 8 and tests that bit against versions, so
        /// HasVersion(10) with version 1 gives 10 &amp; 2, true; any other version maps to 0 and
        /// every check fails.
        /// </summary>
        private bool HasVersion(int versions) {
            int current = 0;

            if(version == 0) current = 1;
            else if(version == 1) current = 2;
            else if(version == 2) current = 4;
            else if(version == 3) current = 8;
            
            return ((versions & current) != 0);
        }

        /// <summary>
        /// The base c9 is not run here, unlike in ibr30br; the code and description only go to the
        /// owner.
        /// </summary>
        public override void c9(int code, String description) {
            if(events != null) events.b(code, description);
        }

        /// <summary>
        /// Passes the certificate details and the accept array to the owner; without an ibr30bo
        /// owner nothing here changes accept.
        /// </summary>
        public override void de(byte[] certEncoded, String certSubject, String certIssuer, String status, bool[] accept) {
            if(events != null) events.de(certEncoded, certSubject, certIssuer, status, accept);
        }

        public override void dd(String message) {
            if(events != null) events.dd(message);
        }

        /// <summary>
        /// Getters work for every version, but setting a gated option throws 909 unless version
        /// already has the bit, so version must be set first; ResultType, ElapsedTime and
        /// IsTotalResultsExact are read-only, and setting them changes nothing and returns
        /// ibr30hn.gs.
        /// </summary>
        protected internal override String c5(ibr30gh option) {
            if(option.a("CapitalizeFirstLetters")) {
                if(option.b()) return "" + capitalizeFirstLetters;
                else if(!HasVersion(8)) throw new ibr30b6(909, "This configuration is only available when SharePointVersion is set to SharePointServer2010.");
                capitalizeFirstLetters = option.h();
            }
            else if(option.a("EnableSpellCheck")) {
                if(option.b()) return "" + spellCheck;
                else if(!HasVersion(8)) throw new ibr30b6(909, "This configuration is only available when SharePointVersion is set to SharePointServer2010.");
                spellCheck = option.g();
            }
            else if(option.a("HighlightQuerySuggestions")) { 
                if(option.b()) return "" + highlightQuerySuggestions;
                else if(!HasVersion(8)) throw new ibr30b6(909, "This configuration is only available when SharePointVersion is set to SharePointServer2010.");
                highlightQuerySuggestions = option.h();
            }
            else if(option.a("IncludeHighConfidenceResults")) {
                if(option.b()) return "" + includeHighConfidenceResults;
                else if(!HasVersion(10)) throw new ibr30b6(909, "This configuration is only available when SharePointVersion is set to MOSS2007 or SharePointServer2010.");
                includeHighConfidenceResults = option.h();
            }
            else if(option.a("IncludeImplicitAND")) {
                if(option.b()) return "" + implicitAnd;
                else if(!HasVersion(10)) throw new ibr30b6(909, "This configuration is only available when SharePointVersion is set to MOSS2007 or SharePointServer2010.");
                implicitAnd = option.h();
            }
            else if(option.a("IncludePreQuerySuggestions")) {
                if(option.b()) return "" + preQuerySuggestions;
                else if(!HasVersion(8)) throw new ibr30b6(909, "This configuration is only available when SharePointVersion is set to SharePointServer2010.");
                preQuerySuggestions = option.h();
            }
            else if(option.a("IncludeRelevantResults")) {
                if(option.b()) return "" + includeRelevantResults;
                includeRelevantResults = option.h();
            }
            else if(option.a("IncludeSpecialTermResults")) {
                if(option.b()) return "" + includeSpecialTermResults;
                else if(!HasVersion(10)) throw new ibr30b6(909, "This configuration is only available when SharePointVersion is set to MOSS2007 or SharePointServer2010.");
               includeSpecialTermResults = option.h();
            }
            else if(option.a("ResubmitFlags")) {
                if(option.b()) return "" + resubmitFlags;
                else if(!HasVersion(8)) throw new ibr30b6(909, "This configuration is only available when SharePointVersion is set to SharePointServer2010.");
                resubmitFlags = option.g();
            }
            else if(option.a("ResultProvider")) {
                if(option.b()) return "" + resultProvider;
                else if(!HasVersion(8)) throw new ibr30b6(909, "This configuration is only available when SharePointVersion is set to SharePointServer2010.");
                resultProvider = option.g();
            }
            else if(option.a("ResultType")) {
                if(option.b()) return resultType.a();
            }
            else if(option.a("ElapsedTime")) {
                if(option.b()) return "" + elapsedTime;
            }
            else if(option.a("IsTotalResultsExact")) {
                if(option.b()) return "" + totalResultsExact;
            }
            else return base.c5(option);

            return ibr30hn.gs;
        }
    }
}
