/*
 * Generates a layered data-access and business code skeleton from selected entity source files.
 * Selecting files reads each chosen .cs file, takes the first class name it declares, and keeps
 * the folder of the first selected file. Generation then writes under that folder: repository and
 * service interfaces, EF Core repository classes and manager classes for each entity, plus shared
 * generic interfaces, a generic EF Core repository, a DbContext, and two text files of service
 * registrations and scaffolding commands. The two button handlers share state only through the
 * three fields, so per-entity output appears only after a selection that found class names. Every
 * generated file is built as a list of lines and written with File.WriteAllLines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ReposiyoryCodeGenerator
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Full paths from the last file dialog. Each selection replaces the list rather than
        /// adding to it.
        /// </summary>
        List<string> ClassPaths = new List<string>();
        /// <summary>
        /// Class names found in those files, at most one per file and in file order, so it can hold
        /// fewer entries than ClassPaths. Every generator iterates this list and pastes its entries
        /// straight into type names, file names and generated identifiers.
        /// </summary>
        List<string> ClassNames = new List<string>();
        /// <summary>
        /// Output root for generation, taken from the folder of the first selected file. It starts
        /// empty and is only overwritten when a selection returns at least one file, so cancelling
        /// the dialog keeps the previous folder.
        /// </summary>
        string DirectoryPath = "";
        public Form1()
        {
            // Builds the controls and wires both Click handlers; the text boxes hold their default
            // texts from here on.
            InitializeComponent();
        }

        /// <summary>
        /// Runs the dialog and then the name scan, since names are read from the returned paths. A
        /// cancelled dialog yields empty lists, which clears earlier names while DirectoryPath
        /// stays as it was.
        /// </summary>
        private void SelectClassesButton_Click(object sender, EventArgs e)
        {
            ClassPaths = GetClasses();
            ClassNames = GetClassNames(ClassPaths);
            // Only the first path decides the output folder.
            if (ClassPaths.Count > 0)
                DirectoryPath = Path.GetDirectoryName(ClassPaths[0]);
            // The count shown is of selected files, not of class names found in them.
            SelectedFileCountLabel.Text = "Seçilen Dosya Sayısı : " + ClassPaths.Count.ToString();
        }

        /// <summary>
        /// Reads both text boxes at click time, so edits made after selecting files still apply. It
        /// uses whatever was last selected; before any selection the name list is empty and
        /// DirectoryPath is the empty string.
        /// </summary>
        private void CreateRepositoryButton_Click(object sender, EventArgs e)
        {
            string DbContextName = DbContextNameTextBox.Text;
            string ProjectName = ProjectNameTextBox.Text;
            CreateRepository(ClassNames, DbContextName, ProjectName, DirectoryPath);
        }

        /// <summary>
        /// Shows a multi-select dialog filtered to .cs files and copies the chosen paths into a new
        /// list. It returns an empty list when the dialog is not closed with OK.
        /// </summary>
        List<string> GetClasses()
        {
            List<string> CsPaths = new List<string>();
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = true;
            ofd.Filter = "Model Dosyası (*.cs) | *.cs";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                foreach (string item in ofd.FileNames)
                {
                    CsPaths.Add(item);
                }
            }
            return CsPaths;
        }

        /// <summary>
        /// For each file, scans lines from the top and records the token that follows the first
        /// standalone "class" token, then moves on to the next file. For example "public class
        /// Product : BaseEntity" gives "Product", and "public class Order:Entity" gives "Order"
        /// through the colon split. Names that repeat across files are all kept.
        /// </summary>
        List<string> GetClassNames(List<string> CsPaths)
        {
            List<string> ClassNames = new List<string>();
            foreach (string item in CsPaths)
            {
                // Each file is read whole into memory. An exception from ReadAllLines for a file
                // that cannot be read is not caught in this method.
                List<string> ReadLines = File.ReadAllLines(item).ToList();
                foreach (var line in ReadLines)
                {
                    // A quick substring filter. It also lets through lines containing words like
                    // "classification", which the token comparison below rejects unless "class" is
                    // a token of its own.
                    if (line.Contains("class"))
                    {
                        // Set once a name is taken, so the line loop stops at the first
                        // declaration and later classes in the same file are ignored.
                        bool found = false;
                        // Splitting on spaces, with the empty tokens of repeated or trailing
                        // spaces dropped, keeps tabs and other whitespace inside tokens. A line
                        // indented with tabs, like "\tpublic class X", still matches because
                        // "class" stands alone between spaces. The name token
                        // keeps anything after it that is not separated by a space, such as "X{"
                        // or generic brackets like "Repo<T>".
                        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        for (int i = 0; i < words.Count(); i++)
                        {
                            // A "class" that is the last token on the line, such as at the end
                            // of a comment, is passed over and the search goes on below. A name
                            // written on the next line is therefore not supported.
                            if (words[i] == "class" && i + 1 < words.Length)
                            {
                                // Cuts off a base list written without a space, e.g.
                                // "Product:BaseEntity" becomes "Product".
                                string[] NameParts = words[i+1].Split(':');
                                ClassNames.Add(NameParts[0]);
                                // Trace output only; the list is the method's result.
                                Console.WriteLine(NameParts[0]+" classı bulundu");
                                found = true;
                                break;
                            }
                        }
                        // Ends the scan of this file after its first name.
                        if (found)
                            break;
                    }
                }
            }
            return ClassNames;
        }

        /// <summary>
        /// Creates the folder tree first and then runs every writer. Each writer builds its own
        /// paths from DPath with backslash separators, so they depend on one another only through
        /// these folders.
        /// </summary>
        void CreateRepository(List<string> CsNames, string DbContextName, string ProjectName, string DPath)
        {
            // Directory.CreateDirectory makes any missing parent folders and does nothing for
            // existing ones, so runs can be repeated. It must come before the writers because
            // File.WriteAllLines does not create folders.
            System.IO.Directory.CreateDirectory(DPath + "\\dataaccess");
            System.IO.Directory.CreateDirectory(DPath + "\\dataaccess\\Abstract");
            System.IO.Directory.CreateDirectory(DPath + "\\dataaccess\\Concrete");
            System.IO.Directory.CreateDirectory(DPath + "\\dataaccess\\Concrete\\EfCore");
            System.IO.Directory.CreateDirectory(DPath + "\\business");
            System.IO.Directory.CreateDirectory(DPath + "\\business\\Abstract");
            System.IO.Directory.CreateDirectory(DPath + "\\business\\Concrete");

            // Per-entity writers produce one file per name in each of four folders, and
            // WriteAllLines replaces any file already at that path.
            CreateRepositoryInterfaces(CsNames, DbContextName, ProjectName, DPath);
            CreateEfCoreRepositories(CsNames, DbContextName, ProjectName, DPath);
            CreateServices(CsNames, DbContextName, ProjectName, DPath);
            CreateManagers(CsNames, DbContextName, ProjectName, DPath);
            // Shared files are written once per run whatever the name count, so they appear even
            // when no classes were found.
            CreateGenericService(ProjectName, DPath);
            CreateRepositoryInterface(ProjectName, DPath);
            CreateEfCoreGenericRepository(ProjectName, DPath);
            // The last three outputs are a startup snippet text file, the DbContext source, and a
            // text file of scaffolding commands.
            CreateStartUpCodes(CsNames, DPath);
            CreateDbContext(CsNames,DbContextName,ProjectName,DPath);
            CreateCodeGeneratorCodes(CsNames, DbContextName, DPath);

        }

        /// <summary>
        /// Writes I{Name}Repository.cs into dataaccess\Abstract as an empty interface deriving from
        /// IRepository&lt;Name&gt;, which CreateRepositoryInterface generates into the same
        /// namespace. The file imports ProjectName.entities, so the generated code looks for the
        /// entity types there.
        /// </summary>
        void CreateRepositoryInterfaces(List<string> CsNames,string DbContextName,string ProjectName,string DPath)
        {
            foreach (var item in CsNames)
            {
                List<string> RepositoryStrings = new List<string>();
                RepositoryStrings.Add("using System.Collections.Generic;");
                RepositoryStrings.Add("using "+ProjectName+".entities;");
                RepositoryStrings.Add("");
                RepositoryStrings.Add("namespace "+ProjectName+".dataaccess.Abstract");
                RepositoryStrings.Add("{");
                // E.g. "Product" gives "public interface IProductRepository:IRepository<Product>".
                RepositoryStrings.Add("    public interface I"+item+"Repository:IRepository<"+item+">");
                RepositoryStrings.Add("    {");
                RepositoryStrings.Add("    }");
                RepositoryStrings.Add("}");
                string path = DPath + "\\dataaccess\\Abstract\\I"+item+"Repository.cs";
                File.WriteAllLines(path, RepositoryStrings);
            }
        }

        /// <summary>
        /// Writes EfCore{Name}Repository.cs, a class that inherits the generic EF Core repository
        /// closed over the entity and the context name and implements the entity's repository
        /// interface. All of its members come from the base class.
        /// </summary>
        void CreateEfCoreRepositories(List<string> CsNames, string DbContextName, string ProjectName, string DPath)
        {
            foreach (var item in CsNames)
            {
                List<string> RepositoryStrings = new List<string>();
                RepositoryStrings.Add("using System.Collections.Generic;");
                RepositoryStrings.Add("using "+ProjectName+".dataaccess.Abstract;");
                RepositoryStrings.Add("using "+ProjectName+".entities;");
                RepositoryStrings.Add("");
                RepositoryStrings.Add("namespace "+ProjectName+".dataaccess.Concrete.EfCore");
                RepositoryStrings.Add("{");
                // E.g. Product with SampleContext gives
                // "EfCoreProductRepository:EfCoreGenericRepository<Product,SampleContext>,IProductRepository".
                // CreateDbContext writes the context into this same namespace, so no using is
                // needed for it.
                RepositoryStrings.Add("    public class EfCore"+item+"Repository:EfCoreGenericRepository<"+item+","+DbContextName+">,I"+item+"Repository");
                RepositoryStrings.Add("    {");
                RepositoryStrings.Add("    }");
                RepositoryStrings.Add("}");
                string path = DPath + "\\dataaccess\\Concrete\\EfCore\\EfCore"+item+"Repository.cs";
                File.WriteAllLines(path, RepositoryStrings);
            }
        }

        /// <summary>
        /// Writes I{Name}Service.cs into business\Abstract as an empty interface over
        /// IGenericService&lt;Name&gt;, the business-side counterpart of the repository interfaces.
        /// </summary>
        void CreateServices(List<string> CsNames, string DbContextName, string ProjectName, string DPath)
        {
            foreach (var item in CsNames)
            {
                List<string> ServiceStrings = new List<string>();
                ServiceStrings.Add("using System.Collections.Generic;");
                ServiceStrings.Add("using "+ProjectName+".entities;");
                ServiceStrings.Add("");
                ServiceStrings.Add("namespace "+ProjectName+".business.Abstract");
                ServiceStrings.Add("{");
                ServiceStrings.Add("    public interface I"+item+"Service:IGenericService<"+item+">");
                ServiceStrings.Add("    {");
                ServiceStrings.Add("    }");
                ServiceStrings.Add("}");
                string path = DPath + "\\business\\Abstract\\I"+item+"Service.cs";
                File.WriteAllLines(path, ServiceStrings);
            }
        }

        /// <summary>
        /// Writes {Name}Manager.cs, a class that implements I{Name}Service by forwarding each
        /// member to an injected I{Name}Repository. IGenericService and IRepository declare the
        /// same twelve members, and this class has one forwarder for each, so adding a member to
        /// either generic interface needs a matching method here.
        /// </summary>
        void CreateManagers(List<string> CsNames, string DbContextName, string ProjectName, string DPath)
        {
            foreach (var item in CsNames)
            {
                List<string> ManagerStrings = new List<string>();
                ManagerStrings.Add("using System.Collections.Generic;");
                ManagerStrings.Add("using System.Threading.Tasks;");
                ManagerStrings.Add("using System;");
                ManagerStrings.Add("using System.Linq.Expressions;");
                ManagerStrings.Add("using "+ProjectName+".business.Abstract;");
                ManagerStrings.Add("using "+ProjectName + ".dataaccess.Abstract;");
                ManagerStrings.Add("using "+ProjectName+".entities;");
                ManagerStrings.Add("");
                ManagerStrings.Add("namespace "+ ProjectName + ".business.Concrete");
                ManagerStrings.Add("{");
                ManagerStrings.Add("    public class "+item+"Manager : I"+item+"Service");
                ManagerStrings.Add("    {");
                // Field and parameter names are the whole entity name lowercased plus
                // "repository". For example "OrderItem" gives the field "_orderitemrepository" and
                // the parameter "orderitemrepository".
                ManagerStrings.Add("        private I"+item+"Repository _"+item.ToLower()+"repository;");
                // Constructor injection lets the registrations from CreateStartUpCodes supply
                // EfCore{Name}Repository for this parameter.
                ManagerStrings.Add("        public "+item+"Manager(I"+item+"Repository "+item.ToLower()+"repository)");
                ManagerStrings.Add("        {");
                ManagerStrings.Add("            this._"+item.ToLower()+"repository="+item.ToLower()+"repository;");
                ManagerStrings.Add("        }");
                // Any and GetAllNormal are synchronous in both interfaces, so these forwarders
                // return the value directly instead of a Task.
                ManagerStrings.Add("        public bool Any(Expression<Func<"+item+", bool>> predicate)");
                ManagerStrings.Add("        {");
                ManagerStrings.Add("            return _"+item.ToLower()+"repository.Any(predicate);");
                ManagerStrings.Add("        }");
                ManagerStrings.Add("        public Task<int> CountAll()");
                ManagerStrings.Add("        {");
                ManagerStrings.Add("            return _"+item.ToLower()+"repository.CountAll();");
                ManagerStrings.Add("        }");
                ManagerStrings.Add("        public Task<int> CountWhere(Expression<Func<"+item+", bool>> predicate)");
                ManagerStrings.Add("        {");
                ManagerStrings.Add("            return _"+item.ToLower()+"repository.CountWhere(predicate);");
                ManagerStrings.Add("        }");
                ManagerStrings.Add("        public Task Create("+item+" entity)");
                ManagerStrings.Add("        {");
                ManagerStrings.Add("            return this._"+item.ToLower()+"repository.Create(entity);");
                ManagerStrings.Add("        }");
                ManagerStrings.Add("        public Task Delete("+item+" entity)");
                ManagerStrings.Add("        {");
                ManagerStrings.Add("            return this._"+item.ToLower()+"repository.Delete(entity);");
                ManagerStrings.Add("        }");
                ManagerStrings.Add("        public Task<"+item+"> FindAsync(int id)");
                ManagerStrings.Add("        {");
                ManagerStrings.Add("            return this._"+item.ToLower()+"repository.FindAsync(id);");
                ManagerStrings.Add("        }");
                ManagerStrings.Add("        public Task<"+item+"> FirstOrDefaultAsync(Expression<Func<"+item+", bool>> predicate, string[] includes)");
                ManagerStrings.Add("        {");
                ManagerStrings.Add("            return this._"+item.ToLower()+"repository.FirstOrDefaultAsync(predicate, includes);");
                ManagerStrings.Add("        }");
                ManagerStrings.Add("        public Task<IEnumerable<"+item+">> GetAll()");
                ManagerStrings.Add("        {");
                ManagerStrings.Add("            return this._"+item.ToLower()+"repository.GetAll();");
                ManagerStrings.Add("        }");
                ManagerStrings.Add("        public IEnumerable<"+item+"> GetAllNormal()");
                ManagerStrings.Add("        {");
                ManagerStrings.Add("            return _"+item.ToLower()+"repository.GetAllNormal();");
                ManagerStrings.Add("        }");
                ManagerStrings.Add("        public Task<IEnumerable<"+item+">> ToListAsync(string[] includes)");
                ManagerStrings.Add("        {");
                ManagerStrings.Add("            return this._"+item.ToLower()+"repository.ToListAsync(includes);");
                ManagerStrings.Add("        }");
                ManagerStrings.Add("        public Task Update("+item+" entity)");
                ManagerStrings.Add("        {");
                ManagerStrings.Add("            return this._"+item.ToLower()+"repository.Update(entity);");
                ManagerStrings.Add("        }");
                ManagerStrings.Add("        public Task<IEnumerable<"+item+">> Where(Expression<Func<"+item+", bool>> predicate)");
                ManagerStrings.Add("        {");
                ManagerStrings.Add("            return this._"+item.ToLower()+"repository.Where(predicate);");
                ManagerStrings.Add("        }");
                ManagerStrings.Add("    }");
                ManagerStrings.Add("}");
                string path = DPath + "\\business\\Concrete\\"+item+"Manager.cs";
                File.WriteAllLines(path, ManagerStrings);
            }
        }

        /// <summary>
        /// Writes the generic service interface once, directly into the business folder. Its
        /// namespace is still ProjectName.business.Abstract, the same as the per-entity service
        /// interfaces that extend it.
        /// </summary>
        void CreateGenericService(string ProjectName, string DPath)
        {
            List<string> GService = new List<string>();
            GService.Add("using System.Collections.Generic;");
            GService.Add("using System;");
            GService.Add("using System.Linq.Expressions;");
            GService.Add("using System.Threading.Tasks;");
            GService.Add("");
            GService.Add("namespace "+ProjectName + ".business.Abstract");
            GService.Add("{");
            // This member list matches IRepository<T> from CreateRepositoryInterface one for one,
            // which is what lets the managers forward every call.
            GService.Add("    public interface IGenericService<T>");
            GService.Add("    {");
            GService.Add("        Task<IEnumerable<T>> GetAll();");
            GService.Add("        Task<T> FindAsync(int id);");
            GService.Add("        Task Create(T entity);");
            GService.Add("        Task Update(T entity);");
            GService.Add("        Task Delete(T entity);");
            GService.Add("        Task<T> FirstOrDefaultAsync(Expression<Func<T, bool>> predicate,string[] includes);");
            GService.Add("        Task<IEnumerable<T>> ToListAsync(string[] includes);");
            GService.Add("        Task<IEnumerable<T>> Where(Expression<Func<T, bool>> predicate);");
            GService.Add("        IEnumerable<T> GetAllNormal();");
            GService.Add("        Task<int> CountAll();");
            GService.Add("        Task<int> CountWhere(Expression<Func<T, bool>> predicate);");
            GService.Add("        bool Any(Expression<Func<T, bool>> predicate);");
            GService.Add("    }");
            GService.Add("}");
            string path = DPath + "\\business\\IGenericService.cs";
            File.WriteAllLines(path, GService);
        }

        /// <summary>
        /// Writes IRepository&lt;T&gt; into the dataaccess folder under the namespace
        /// ProjectName.dataaccess.Abstract, which the per-entity repository interfaces share and
        /// the EF Core generic repository imports.
        /// </summary>
        void CreateRepositoryInterface(string ProjectName, string DPath)
        {
            List<string> RepositoryStrings = new List<string>();
            RepositoryStrings.Add("using System.Collections.Generic;");
            RepositoryStrings.Add("using System;");
            RepositoryStrings.Add("using System.Linq.Expressions;");
            RepositoryStrings.Add("using System.Threading.Tasks;");
            RepositoryStrings.Add("");
            RepositoryStrings.Add("namespace "+ProjectName+".dataaccess.Abstract");
            RepositoryStrings.Add("{");
            RepositoryStrings.Add("    public interface IRepository<T>");
            RepositoryStrings.Add("    {");
            RepositoryStrings.Add("        Task<IEnumerable<T>> GetAll();");
            RepositoryStrings.Add("        Task<T> FindAsync(int id);");
            RepositoryStrings.Add("        Task Create(T entity);");
            RepositoryStrings.Add("        Task Update(T entity);");
            RepositoryStrings.Add("        Task Delete(T entity);");
            RepositoryStrings.Add("        Task<T> FirstOrDefaultAsync(Expression<Func<T, bool>> predicate,string[] includes);");
            RepositoryStrings.Add("        Task<IEnumerable<T>> ToListAsync(string[] includes);");
            RepositoryStrings.Add("        Task<IEnumerable<T>> Where(Expression<Func<T, bool>> predicate);");
            RepositoryStrings.Add("        IEnumerable<T> GetAllNormal();");
            RepositoryStrings.Add("        Task<int> CountAll();");
            RepositoryStrings.Add("        Task<int> CountWhere(Expression<Func<T, bool>> predicate);");
            RepositoryStrings.Add("        bool Any(Expression<Func<T, bool>> predicate);");
            RepositoryStrings.Add("    }");
            RepositoryStrings.Add("}");
            string path = DPath + "\\dataaccess\\IRepository.cs";
            File.WriteAllLines(path, RepositoryStrings);
        }

        /// <summary>
        /// Writes the generic EF Core repository that every EfCore{Name}Repository inherits. Each
        /// generated method creates its own TContext through the parameterless constructor and
        /// disposes it before returning, so no context or change tracking carries over between
        /// calls.
        /// </summary>
        void CreateEfCoreGenericRepository(string ProjectName, string DPath)
        {
            List<string> RepositoryStrings = new List<string>();
            RepositoryStrings.Add("using System.Collections.Generic;");
            RepositoryStrings.Add("using System.Linq;");
            RepositoryStrings.Add("using System;");
            RepositoryStrings.Add("using System.Linq.Expressions;");
            RepositoryStrings.Add("using System.Threading.Tasks;");
            RepositoryStrings.Add("using " + ProjectName + ".dataaccess.Abstract;");
            RepositoryStrings.Add("using Microsoft.EntityFrameworkCore;");
            RepositoryStrings.Add("");
            RepositoryStrings.Add("namespace " + ProjectName + ".dataaccess.Concrete.EfCore");
            RepositoryStrings.Add("{");
            // The class constraint on TEntity is required by Set<TEntity>(), and new() on TContext
            // allows the new TContext() in each method.
            RepositoryStrings.Add("    public class EfCoreGenericRepository<TEntity, TContext> : IRepository<TEntity>");
            RepositoryStrings.Add("        where TEntity : class");
            RepositoryStrings.Add("        where TContext : DbContext, new()");
            RepositoryStrings.Add("    {");
            RepositoryStrings.Add("        public async Task<TEntity> FindAsync(int id)");
            RepositoryStrings.Add("        {");
            RepositoryStrings.Add("            using (var _context = new TContext())");
            RepositoryStrings.Add("            {");
            RepositoryStrings.Add("                return await _context.Set<TEntity>().FindAsync(id);");
            RepositoryStrings.Add("            }");
            RepositoryStrings.Add("        }");
            RepositoryStrings.Add("        public async Task Create(TEntity entity)");
            RepositoryStrings.Add("        {");
            RepositoryStrings.Add("            using (var _context = new TContext())");
            RepositoryStrings.Add("            {");
            RepositoryStrings.Add("                await _context.Set<TEntity>().AddAsync(entity);");
            RepositoryStrings.Add("                await _context.SaveChangesAsync();");
            RepositoryStrings.Add("            }");
            RepositoryStrings.Add("        }");
            RepositoryStrings.Add("        public async Task Update(TEntity entity)");
            RepositoryStrings.Add("        {");
            RepositoryStrings.Add("            using (var _context = new TContext())");
            RepositoryStrings.Add("            {");
            // Update and Remove attach the passed entity to a fresh context and mark it modified
            // or deleted, so an entity loaded by an earlier call can be passed in;
            // SaveChangesAsync then writes the change.
            RepositoryStrings.Add("                _context.Set<TEntity>().Update(entity);");
            RepositoryStrings.Add("                await _context.SaveChangesAsync();");
            RepositoryStrings.Add("            }");
            RepositoryStrings.Add("        }");
            RepositoryStrings.Add("        public async Task Delete(TEntity entity)");
            RepositoryStrings.Add("        {");
            RepositoryStrings.Add("            using (var _context = new TContext())");
            RepositoryStrings.Add("            {");
            RepositoryStrings.Add("                _context.Set<TEntity>().Remove(entity);");
            RepositoryStrings.Add("                await _context.SaveChangesAsync();");
            RepositoryStrings.Add("            }");
            RepositoryStrings.Add("        }");
            RepositoryStrings.Add("        public async Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate, string[] includes)");
            RepositoryStrings.Add("        {");
            RepositoryStrings.Add("            using (var _context = new TContext())");
            RepositoryStrings.Add("            {");
            // Starts from the whole set and adds an Include only for names in includes that equal
            // a navigation of TEntity or of a derived type; names that match no navigation add
            // nothing. Distinct drops navigations that the hierarchy reports more than once. E.g.
            // includes {"Category"} on an entity with a Category navigation adds
            // Include("Category").
            RepositoryStrings.Add("                var query = _context.Set<TEntity>().AsQueryable();");
            RepositoryStrings.Add("                var navigations = _context.Model.FindEntityType(typeof(TEntity))");
            RepositoryStrings.Add("                                                        .GetDerivedTypesInclusive()");
            RepositoryStrings.Add("                                                        .SelectMany(type => type.GetNavigations())");
            RepositoryStrings.Add("                                                        .Distinct();");
            RepositoryStrings.Add("                foreach (var property in navigations)");
            RepositoryStrings.Add("                {");
            RepositoryStrings.Add("                    foreach (string include in includes)");
            RepositoryStrings.Add("                    {");
            RepositoryStrings.Add("                        if (property.Name == include)");
            RepositoryStrings.Add("                        {");
            RepositoryStrings.Add("                            query = query.Include(property.Name);");
            RepositoryStrings.Add("                        }");
            RepositoryStrings.Add("                    }");
            RepositoryStrings.Add("                }");
            RepositoryStrings.Add("                return await query.FirstOrDefaultAsync(predicate);");
            RepositoryStrings.Add("            }");
            RepositoryStrings.Add("        }");
            RepositoryStrings.Add("        public async Task<IEnumerable<TEntity>> ToListAsync(string[] includes)");
            RepositoryStrings.Add("        {");
            RepositoryStrings.Add("            using (var _context = new TContext())");
            RepositoryStrings.Add("            {");
            RepositoryStrings.Add("                var query = _context.Set<TEntity>().AsQueryable();");
            RepositoryStrings.Add("                var navigations = _context.Model.FindEntityType(typeof(TEntity))");
            RepositoryStrings.Add("                                                        .GetDerivedTypesInclusive()");
            RepositoryStrings.Add("                                                        .SelectMany(type => type.GetNavigations())");
            RepositoryStrings.Add("                                                        .Distinct();");
            RepositoryStrings.Add("                foreach (var property in navigations)");
            RepositoryStrings.Add("                {");
            RepositoryStrings.Add("                    foreach (string include in includes)");
            RepositoryStrings.Add("                    {");
            RepositoryStrings.Add("                        if (property.Name == include)");
            RepositoryStrings.Add("                        {");
            RepositoryStrings.Add("                            query = query.Include(property.Name);");
            RepositoryStrings.Add("                        }");
            RepositoryStrings.Add("                    }");
            RepositoryStrings.Add("                }");
            // Results are materialized before the using block disposes the context, so the
            // returned list stays usable afterwards.
            RepositoryStrings.Add("                return await query.ToListAsync();");
            RepositoryStrings.Add("            }");
            RepositoryStrings.Add("        }");
            RepositoryStrings.Add("        public async Task<IEnumerable<TEntity>> Where(Expression<Func<TEntity,bool>> predicate)");
            RepositoryStrings.Add("        {");
            RepositoryStrings.Add("            using (var _context = new TContext())");
            RepositoryStrings.Add("            {");
            RepositoryStrings.Add("                return await _context.Set<TEntity>().Where(predicate).ToListAsync();");
            RepositoryStrings.Add("            }");
            RepositoryStrings.Add("        }");
            RepositoryStrings.Add("        public async Task<int> CountAll()");
            RepositoryStrings.Add("        {");
            RepositoryStrings.Add("            using (var _context = new TContext())");
            RepositoryStrings.Add("            {");
            RepositoryStrings.Add("                return await _context.Set<TEntity>().CountAsync();");
            RepositoryStrings.Add("            }");
            RepositoryStrings.Add("        }");
            RepositoryStrings.Add("        public async Task<int> CountWhere(Expression<Func<TEntity, bool>> predicate)");
            RepositoryStrings.Add("        {");
            RepositoryStrings.Add("            using (var _context = new TContext())");
            RepositoryStrings.Add("            {");
            RepositoryStrings.Add("                return await _context.Set<TEntity>().CountAsync(predicate);");
            RepositoryStrings.Add("            }");
            RepositoryStrings.Add("        }");
            RepositoryStrings.Add("        public bool Any(Expression<Func<TEntity, bool>> predicate)");
            RepositoryStrings.Add("        {");
            RepositoryStrings.Add("            using (var _context = new TContext())");
            RepositoryStrings.Add("            {");
            // Synchronous Any on the query, matching the synchronous Any in the interfaces.
            RepositoryStrings.Add("                return _context.Set<TEntity>().Any(predicate);");
            RepositoryStrings.Add("            }");
            RepositoryStrings.Add("        }");
            RepositoryStrings.Add("        public async Task<IEnumerable<TEntity>> GetAll()");
            RepositoryStrings.Add("        {");
            RepositoryStrings.Add("            using (var _context = new TContext())");
            RepositoryStrings.Add("            {");
            RepositoryStrings.Add("                return await _context.Set<TEntity>().ToListAsync();");
            RepositoryStrings.Add("            }");
            RepositoryStrings.Add("        }");
            RepositoryStrings.Add("        public IEnumerable<TEntity> GetAllNormal()");
            RepositoryStrings.Add("        {");
            RepositoryStrings.Add("            using (var _context = new TContext())");
            RepositoryStrings.Add("            {");
            // ToList completes inside the using block; returning the query itself would enumerate
            // it after the context was disposed.
            RepositoryStrings.Add("                return _context.Set<TEntity>().ToList();");
            RepositoryStrings.Add("            }");
            RepositoryStrings.Add("        }");
            RepositoryStrings.Add("    }");
            RepositoryStrings.Add("}");
            // Written into the dataaccess folder, though its namespace is
            // ProjectName.dataaccess.Concrete.EfCore, the one the per-entity EF Core repositories
            // use.
            string path = DPath + "\\dataaccess\\EfCoreGenericRepository.cs";
            File.WriteAllLines(path, RepositoryStrings);
        }

        /// <summary>
        /// Writes lines indented twelve spaces: an AddControllersWithViews call, then one AddScoped
        /// per entity mapping the repository interface to its EF Core class, then one per entity
        /// mapping the service interface to its manager, each block followed by a blank line. E.g.
        /// "Product" gives "services.AddScoped&lt;IProductRepository,
        /// EfCoreProductRepository&gt;();" and "services.AddScoped&lt;IProductService,
        /// ProductManager&gt;();".
        /// </summary>
        void CreateStartUpCodes(List<string> CsNames, string DPath)
        {
            List<string>StartUp = new List<string>();
            StartUp.Add("            services.AddControllersWithViews();");
            StartUp.Add("");
            foreach (var item in CsNames)
            {
                StartUp.Add("            services.AddScoped<I"+item+"Repository, EfCore"+item+"Repository>();");
            }
            StartUp.Add("");
            foreach (var item in CsNames)
            {
                StartUp.Add("            services.AddScoped<I"+item+"Service, "+item+"Manager>();");
            }
            StartUp.Add("");
            // Written as a .txt file in the output root, so it is not compiled with the generated
            // sources; an empty name list still gives the fixed first lines.
            string path = DPath + "\\AAAAStartupScopes.txt";
            File.WriteAllLines(path, StartUp);
        }

        /// <summary>
        /// Writes the partial DbContext class named by DbContextName, with one virtual DbSet
        /// property per entity and an OnConfiguring that calls UseSqlServer only when no options
        /// were supplied from outside. The generic repository's new TContext() relies on this
        /// parameterless setup.
        /// </summary>
        void CreateDbContext(List<string> CsNames, string DbContextName, string ProjectName, string DPath)
        {
            List<string> DContext = new List<string>();
            DContext.Add("using System;");
            DContext.Add("using "+ProjectName+".entities;");
            DContext.Add("using Microsoft.EntityFrameworkCore;");
            DContext.Add("using Microsoft.EntityFrameworkCore.Metadata;");
            DContext.Add("");
            DContext.Add("namespace "+ProjectName+".dataaccess.Concrete.EfCore");
            DContext.Add("{");
            DContext.Add("    public partial class " + DbContextName + " : DbContext");
            DContext.Add("    {");
            foreach (var item in CsNames)
            {
                // The plural property name comes from a case-sensitive rule on the last character:
                // "Category" gives "Categories", "Address" gives "Addresses", "Product" gives
                // "Products", and a name ending in uppercase "Y" or "S" just gets "s".
                // CreateCodeGeneratorCodes repeats this rule, so changing only one of them makes
                // controller names drift from the DbSet names.
                string PluralName = "";
                if (item[item.Length - 1] == 'y')
                {
                    PluralName = item.Remove(item.Length - 1, 1) + "ies";
                }
                else if(item[item.Length-1]=='s')
                {
                    PluralName = item + "es";
                }
                else
                {
                    PluralName = item + "s";
                }
                DContext.Add("        public virtual DbSet<"+item+"> "+PluralName+" { get; set; }");
            }
            DContext.Add("");
            DContext.Add("        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)");
            DContext.Add("        {");
            DContext.Add("            if (!optionsBuilder.IsConfigured)");
            DContext.Add("            {");
            // The inner quotes are escaped so the generated line contains a C# string literal.
            DContext.Add("                optionsBuilder.UseSqlServer(\"ConnectionString\");");
            DContext.Add("            }");
            DContext.Add("        }");
            DContext.Add("    }");
            DContext.Add("}");
            // The file name follows the context class, e.g. "SampleContext.cs" inside the
            // dataaccess folder.
            string path = DPath + "\\dataaccess\\"+DbContextName+".cs";
            File.WriteAllLines(path, DContext);
        }

        /// <summary>
        /// Writes one dotnet-aspnet-codegenerator command per entity, naming a controller after the
        /// plural form together with the model and the data context. E.g. "Category" with
        /// SampleContext gives "dotnet-aspnet-codegenerator controller -name CategoriesController
        /// -m Category -dc SampleContext".
        /// </summary>
        void CreateCodeGeneratorCodes(List<string> CsNames,string DbContextName, string DPath)
        {
            List<string> CodeGen = new List<string>();
            foreach (var item in CsNames)
            {
                string ControllerName="";
                // Same last-character rule as the DbSet names, with "Controller" appended to each
                // suffix.
                if (item[item.Length - 1] == 'y')
                {
                    ControllerName = item.Remove(item.Length - 1, 1) + "iesController";
                }
                else if(item[item.Length-1]=='s')
                {
                    ControllerName = item + "esController";
                }
                else
                {
                    ControllerName = item + "sController";
                }
                CodeGen.Add("dotnet-aspnet-codegenerator controller -name " + ControllerName+" -m "+item+" -dc "+DbContextName);
            }
            // Written into the output root next to the startup snippet; an empty name list gives
            // an empty file.
            string path = DPath + "\\AAAACodeGeneratorCodes.txt";
            File.WriteAllLines(path, CodeGen);
        }
    }
}
