/*
 * Reads policies and builds plain-text reports over them. Lookups return null on no match, except
 * GetPolicyByApplication, which throws; the change-request services use that method, and
 * ClientsService uses GetPolicy. Both reports here, and the payments report, go through
 * PolicyReport. It resolves the policy numbers, writes the shared header and one line per policy,
 * and lets a callback append the report-specific rows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using CustomerAccess.Interfaces.Service;
using CustomerAccess.Model.Policies;
using CustomerAccess.Model.Reports;

namespace CustomerAccess.Services
{
    public class PoliciesService : IPoliciesService
    {
        /// <summary>
        /// Shared with PaymentsService, so dates print as dd/MM/yyyy and N2 amounts use a comma for
        /// decimals, for example 1.234,50.
        /// </summary>
        internal static readonly CultureInfo Culture = new CultureInfo("es-AR");

        public ICollection<Policies> GetPolicyAll()
        {
            return DataAccess.QueryOrNull<Policies>("SELECT * FROM Policies ORDER BY PolicyNumber");
        }

        public ICollection<Policies> GetStatusPolicies(string status, string clientId)
        {
            // Status and clientId must both match exactly; null when no policy matches.
            return DataAccess.QueryOrNull<Policies>("SELECT * FROM Policies WHERE Status = @p0 AND ClientId = @p1 ORDER BY PolicyNumber", status, clientId);
        }

        public Policies GetPolicy(string policyNumber)
        {
            // Returns the first match, or null; PolicyReport drops numbers that resolve to null.
            return DataAccess.Single<Policies>("SELECT * FROM Policies WHERE PolicyNumber = @p0", policyNumber);
        }

        /// <summary>La póliza de la solicitud; si no existe, KeyNotFoundException.</summary>
        public Policies GetPolicyByApplication(string applicationId)
        {
            Policies policy = DataAccess.Single<Policies>("SELECT * FROM Policies WHERE ApplicationId = @p0", applicationId);
            if (policy == null)
            {
                throw new KeyNotFoundException("No existe una póliza con la solicitud " + applicationId);
            }
            return policy;
        }

        public Report GenerateCoveragesCertificateReport(List<string> policyNumbers, string user)
        {
            return PolicyReport("CertificadoDeCoberturas.txt", "Certificado de coberturas", policyNumbers, user, (text, policy) =>
            {
                foreach (Coverages coverage in DataAccess.Query<Coverages>("SELECT * FROM Coverages WHERE PolicyId = @p0 ORDER BY Id", policy.Id))
                {
                    // A null InsuredAmount prints nothing after the currency sign.
                    text.AppendFormat(Culture, "  {0}: suma asegurada $ {1:N2}", coverage.Description, coverage.InsuredAmount).AppendLine();
                }
            });
        }

        public Report GenerateNonRepetitionClauseReport(List<string> policyNumbers, Dictionary<string, string> businesses, string user)
        {
            return PolicyReport("ClausulaDeNoRepeticion.txt", "Cláusula de no repetición", policyNumbers, user, (text, policy) =>
            {
                // A null dictionary leaves only each policy's line. Each key prints as the CUIT
                // and each value as the business name, the same clause under every policy.
                foreach (KeyValuePair<string, string> business in businesses ?? new Dictionary<string, string>())
                {
                    text.AppendFormat("  La aseguradora renuncia a todo derecho de repetición contra {0} (CUIT {1}).", business.Value, business.Key).AppendLine();
                }
            });
        }

        /// <summary>
        /// Un reporte de texto con un encabezado y, por cada póliza existente entre los números dados, su línea
        /// seguida de lo que agrega appendRows; null si ninguna póliza existe.
        /// </summary>
        internal static Report PolicyReport(string name, string title, List<string> policyNumbers, string user, Action<StringBuilder, Policies> appendRows)
        {
            // A null list throws ArgumentNullException. Unknown numbers are dropped and duplicates
            // are kept, so a number given twice gets two sections.
            List<Policies> policies = policyNumbers.Select(new PoliciesService().GetPolicy).Where(policy => policy != null).ToList();
            if (!policies.Any())
            {
                return null;
            }
            // Header lines: the title, then today's local date and the user.
            StringBuilder text = new StringBuilder().AppendLine(title)
                .AppendFormat(Culture, "Emitido el {0:dd/MM/yyyy} para el usuario {1}", DateTime.Today, user).AppendLine();
            foreach (Policies policy in policies)
            {
                // Null validity dates print as empty text, leaving gaps in the line.
                text.AppendLine().AppendFormat(Culture, "Póliza {0} ({1}), vigencia del {2:dd/MM/yyyy} al {3:dd/MM/yyyy}",
                    policy.PolicyNumber, policy.Status, policy.ValidFrom, policy.ValidTo).AppendLine();
                appendRows(text, policy);
            }
            // Encoding.UTF8.GetBytes adds no byte order mark, so the bytes are plain UTF-8 as the
            // declared charset says.
            return new Report { Name = name, ContentType = "text/plain; charset=utf-8", Content = Encoding.UTF8.GetBytes(text.ToString()) };
        }
    }
}
