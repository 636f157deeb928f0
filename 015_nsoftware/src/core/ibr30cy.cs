/*
 * Sends directory requests for groups, roles, users and sites, keeping three item lists, a
 * location type, site details and a custom template as shared state. Batch methods walk groupList,
 * roleList or userList and send one request per item. Any failure is rethrown with the item's
 * zero-based index in front of the message. Single-item methods build one request from their
 * arguments alone. Query methods clear a list, send one request, count the items in the reply and
 * read each one by position into a new list entry, raising a callback per item. Callbacks and
 * status reports go to the ibr30gs object passed to the constructor, when there is one.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;
namespace nsoftware.core
{
	/// <summary>
	/// Extends ibr30a9 and works only through inherited calls; abs is the only link to outside
	/// listeners.
	/// </summary>
	internal class ibr30cy : ibr30a9
	{
		//control object
		internal ibr30gs abs = null;
		
		/// <summary>
		/// Stores a_ as the callback target only when it is an ibr30gs; otherwise abs stays null
		/// and every adapter below does nothing. Any ibr30b6 thrown by e() is discarded, so
		/// construction does not fail on it.
		/// </summary>
		public ibr30cy(object a_,object p_):base(a_, p_) 
		{
		
			//check controlcallback object
			if (a_ is ibr30gs) {
			abs=((ibr30gs)a_);
		}
		try{e();}catch (ibr30b6){}}
		
		
		//users list
		nsoftware.core.j2cs.ibr30b userList=new nsoftware.core.j2cs.ibr30b();
		
		//roles list
		nsoftware.core.j2cs.ibr30b roleList=new nsoftware.core.j2cs.ibr30b();
		
		//groups list
		nsoftware.core.j2cs.ibr30b groupList=new nsoftware.core.j2cs.ibr30b();
		
		//location type				
		private int locationType=0;

		//site information
		private ibr30fw siteInfo=null;

		// custom template params
		private ibr30dr customTemplate = new ibr30dr();



		//Methods
		public int g()
		{
			return this.locationType;
		}
		
		/// <summary>
		/// 0 selects the Site form of the Get...Collection and RemoveUser request names; any other
		/// value selects the Web form.
		/// </summary>
		public void a(int avalue)
		{
			this.locationType = avalue;
		}
		
		/// <summary>
		/// Returns the groupList field itself, which the batch methods read and the group queries
		/// clear and refill; o() and q() do the same for roles and users.
		/// </summary>
		public nsoftware.core.j2cs.ibr30b f()
		{
			return this.groupList;
		}
		
		public nsoftware.core.j2cs.ibr30b o()
		{
			return this.roleList;
		}
		
		public nsoftware.core.j2cs.ibr30b q()
		{
			return this.userList;
		}
		
		public ibr30fw d()
		{
			return this.siteInfo;
		}
		
		public void a(ibr30fw avalue)
		{
			this.siteInfo = avalue;
		}

        	//Process
        	public void b()
        	{
        	    	ibr30dr snippetbuf=new ibr30dr();
        	    	ibr30dr tmpbuf=new ibr30dr();
        	    	// Each group is checked and then sent before the next one is read. A failure
        	    	// on group i therefore leaves groups 0 to i-1 already sent.
        	    	for(int i=0;i<groupList.a();i++)
        	    	{
             	    		//work with a group
             	    		
					ibr30a5 groupobj= ((ibr30a5)groupList.d(i));
					//verify group properties

					tmpbuf.j(groupobj.h());
					// The checks run in order: owner login, then default login, then group name.
					// The first that fails throws code 909 naming that field, and nothing is sent
					// for this group.
					if (tmpbuf.e()==0) 
					{
						throw new ibr30b6(909, "The OwnerLogin provided is invalid.");
					}
					tmpbuf.j(groupobj.b());
					if (tmpbuf.e()==0) 
					{
						throw new ibr30b6(909, "The DefaultLogin provided is invalid.");
					}
					tmpbuf.j(groupobj.f());
					if (tmpbuf.e()==0) 
					{
						throw new ibr30b6(909, "The group name provided is invalid.");
					}
							
					//prepare buffer and offset
					y();
					b("AddGroup", "directory/", snippetbuf);
					g("groupName",groupobj.f());
					g("ownerIdentifier",groupobj.h());
					// A group g() of 0 sends ownerType User; any other value sends Group.
					g("ownerType",groupobj.g()==0?"User":"Group");
					g("defaultUserLoginName",groupobj.b());
					g("description",groupobj.d());
									
					//do the request now
					try	{
						// A failure is rethrown as code 909 built from "Index: ", the zero-based
						// loop index, ", Error: " and the caught message. For example, a failure
						// on the third group gives a message starting Index: 2, Error:. c7() is
						// skipped when this happens.
						v(abf.a());
					}
					catch(ibr30b6 e)
				{
							ibr30dr tmpbuf1=new ibr30dr();
							tmpbuf1.k("Index: ");
							tmpbuf1.d(i);
						
							tmpbuf1.k(", Error: ");
							tmpbuf1.k(e.Message);
						
							throw new ibr30b6(909, tmpbuf1.a());            	    		
    						}
        	    	}
        	    	//cleanup
        	    	c7();	
        	}

        	/// <summary>
        	/// Adds every group in groupList to the single role rolenameval, one request per group,
        	/// with the same index-prefixed error wrapping. No group fields are checked first.
        	/// </summary>
        	public void b(string rolenameval)
        	{
        	    	ibr30dr snippetbuf=new ibr30dr();
        	    	for(int i=0;i<groupList.a();i++)
        	    	{
					ibr30a5 groupobj= ((ibr30a5)groupList.d(i));
					y();
					b("AddGroupToRole", "directory/", snippetbuf);
					g("roleName",rolenameval);
					g("groupName",groupobj.f());
								
					try	{
						v(abf.a());
					}
					catch(ibr30b6 e)
				{
							ibr30dr tmpbuf1=new ibr30dr();
							tmpbuf1.k("Index: ");
							tmpbuf1.d(i);
						
							tmpbuf1.k(", Error: ");
							tmpbuf1.k(e.b());
						
							throw new ibr30b6(909, tmpbuf1.a());            	    		
    						}
        	    	}
        	    	c7();	
        	}
        	
        	/// <summary>
        	/// Creates one role definition per roleList entry. The role's g() value is written into
        	/// a fresh buffer each time and sent as permissionMask text.
        	/// </summary>
        	public void k()
        	{
			ibr30dr snippetbuf=new ibr30dr();
        	    	for(int i=0;i<roleList.a();i++)
        	    	{
			ibr30fo newrole= ((ibr30fo)roleList.d(i));
			y();
			b("AddRoleDef", "directory/", snippetbuf);
			g("roleName",newrole.h());
			g("description",newrole.e());
			ibr30dr tmpbuf = new ibr30dr();
			tmpbuf.a(newrole.g());
			g("permissionMask",tmpbuf.a());
			try	{
					v(abf.a());
				}
				catch(ibr30b6 e)
				{
							ibr30dr tmpbuf1=new ibr30dr();
							tmpbuf1.k("Index: ");
							tmpbuf1.d(i);
						
							tmpbuf1.k(", Error: ");
							tmpbuf1.k(e.Message);
						
							throw new ibr30b6(909, tmpbuf1.a());            	    		
    					}
        		}
        		c7();
		}












		//Process			
		public void c()
		{
		
			// create site and subsites
			ibr30dr tmpbuf=new ibr30dr();
			// siteInfo starts null, so a(ibr30fw) must be called before this method or the first
			// siteInfo access fails.
			y();
			d("CreateSite", tmpbuf);
			
			// add arguments
			g("Url",siteInfo.d());
			g("Title",siteInfo.b());
			g("Description",siteInfo.c());
			g("Lcid","1033");

			// Values 0 to 11 each pick a fixed template string and 12 uses customTemplate. Any
			// other value matches no case, and no WebTemplate argument is sent.
			switch(siteInfo.e())
			{
				case 0:
					g("WebTemplate","STS#0");
					break;

				case 1:
					g("WebTemplate","STS#1");
					break;

				case 2:
					g("WebTemplate","STS#2");
					break;

				case 3:
					g("WebTemplate","MPS#0");
					break;

				case 4:
					g("WebTemplate","MPS#1");
					break;

				case 5:
					g("WebTemplate","MPS#2");
					break;

				case 6:
					g("WebTemplate","MPS#3");
					break;

				case 7:
					g("WebTemplate","MPS#4");
					break;

				case 8:
					g("WebTemplate","BLOG#0");
					break;

				case 9:
					g("WebTemplate","WIKI#0");
					break;

				case 10:
					g("WebTemplate","SGS#0");
					break;

				case 11:
					g("WebTemplate","SGS#1");
					break;

				case 12:
					// Throws code 909 before anything is sent when customTemplate.e() is not
					// positive.
					if (this.customTemplate.e()<=0)
						throw new ibr30b6(909, "If CustomSite is specified, the custom site template must be set using the CustomWebTemplate configuration");
					g("WebTemplate",this.customTemplate.a());
					break;
				
			}

			g("OwnerLogin",siteInfo.h());
			g("OwnerName",siteInfo.a());
			g("OwnerEmail",siteInfo.g());				
			g("PortalUrl","");
			g("PortalName","");
					
			// Site creation and deletion are built with d() and sent with abi, while the directory
			// requests use b() with "directory/" and abf.
			v(base.abi.a());		
		}
		

		
		//Process			
		public void a(string agname)
		{
			ibr30dr snippetbuf=new ibr30dr();
			ibr30dr tmpbuf=new ibr30dr();
			// The whole userList goes into one request as a Users element with one User element
			// per entry, carrying Name, LoginName, Email and Notes attributes. An empty list sends
			// only <Users xmlns=''></Users>.
			tmpbuf.k("<Users xmlns=''>");

			for(int i=0;i<userList.a();i++)
			{	
					ibr30eb userobj=((ibr30eb)userList.d(i));
					tmpbuf.k("<User " + "Name='");
					tmpbuf.g(userobj.h());					
					tmpbuf.k("'  " +  "LoginName='");					
					tmpbuf.g(userobj.g());					
					tmpbuf.k("'  " +  "Email='");					
					tmpbuf.g(userobj.i());					
					tmpbuf.k("'  " +  "Notes='");					
					tmpbuf.g(userobj.c());					
					tmpbuf.k("'" +"/>");
			}
			tmpbuf.k("</Users>");
			
			y();
			
			b("AddUserCollectionToGroup", "directory/", snippetbuf);
			g("groupName",agname);
			g("usersInfoXml",tmpbuf.a());
			
			v(abf.a());
		}

		
		//Process			
		public void g(string aname)
		{
			ibr30dr snippetbuf=new ibr30dr();
			ibr30dr tmpbuf=new ibr30dr();
			// Builds the same users XML as a(string), but the target is the role aname rather than
			// a group.
			tmpbuf.k("<Users xmlns=''>");

			for(int i=0;i<userList.a();i++)
			{	
					ibr30eb userobj=((ibr30eb)userList.d(i));
					tmpbuf.k("<User " + "Name='");
					tmpbuf.g(userobj.h());					
					tmpbuf.k("'  " +  "LoginName='");					
					tmpbuf.g(userobj.g());					
					tmpbuf.k("'  " +  "Email='");					
					tmpbuf.g(userobj.i());					
					tmpbuf.k("'  " +  "Notes='");					
					tmpbuf.g(userobj.c());					
					tmpbuf.k("'" +"/>");
			}
			tmpbuf.k("</Users>");
			
			y();
			
			b("AddUserCollectionToRole", "directory/", snippetbuf);
			g("roleName",aname);
			g("usersInfoXml",tmpbuf.a());
			
			v(abf.a());
		}
		

		
		//Process
		public void c(string aname)
		{
			// This removal and the ones below take their names from the arguments and ignore the
			// lists.
			ibr30dr snippetbuf = new ibr30dr();
			y();
			b("RemoveGroup", "directory/", snippetbuf);
			g("groupName", aname);
			v(abf.a());
		}
		

		
		//Process
		public void b(string aname,string groupname)
		{
			ibr30dr snippetbuf=new ibr30dr();
			y();
			b("RemoveGroupFromRole", "directory/", snippetbuf);
			g("roleName", aname);
			g("groupName", groupname);
			v(abf.a());
		}
				
		
		//Process
		public void d(string aname)
		{
			ibr30dr snippetbuf=new ibr30dr();
			y();
			b("RemoveRole", "directory/", snippetbuf);
			g("roleName", aname);
			v(abf.a());
		}
		
		//Process			
		public void e(string url)
		{
			ibr30dr tmpbuf=new ibr30dr();
			y();
			d("DeleteSite", tmpbuf);
			
			// add arguments
			g("Url",url);
			v(base.abi.a());		
		}
				

		
		//Process
		public void f(string aname)
		{
			ibr30dr snippetbuf=new ibr30dr();
			// locationType 0 gives RemoveUserFromSite; any other value gives RemoveUserFromWeb.
			string methodname = ((int) locationType) == 0 ? "RemoveUserFromSite" : "RemoveUserFromWeb";
			y();
			b(methodname, "directory/", snippetbuf);
			g("userLoginName", aname);
			v(abf.a());
		}
		
		//Process
		public void c(string groupname,string aname)
		{
			ibr30dr snippetbuf=new ibr30dr();
			y();
			b("RemoveUserFromGroup", "directory/", snippetbuf);
			g("groupName", groupname);
			g("userLoginName", aname);
			v(abf.a());
		}
		
		//Process
		public void a(string rolename,string aname)
		{
			ibr30dr snippetbuf=new ibr30dr();
			y();
			b("RemoveUserFromRole", "directory/", snippetbuf);
			g("roleName", rolename);
			g("userLoginName", aname);
			v(abf.a());
		}

		
		//Process		
		public void a()
		{
			ibr30dr snippetbuf=new ibr30dr();
			ibr30dr constbuf=new ibr30dr();
			String methodname= ((int) locationType) == 0 ? "GetGroupCollectionFromSite" : "GetGroupCollectionFromWeb";
			//prepare buffer and offset
			y();
			
			// Cleared before the request, so afterwards the list holds only groups read from this
			// reply, and earlier entries are gone even if the call does not finish.
			groupList.Clear();
			
			b(methodname, "directory/", snippetbuf);
			
			v(abf.a());
					
			constbuf.j(snippetbuf.a());
			constbuf.k("/");
			constbuf.k(methodname);
			constbuf.k("/Groups");
			
			y(constbuf.a());
			
			// gcount is the item count an() reports at the Groups path. Each item is then selected
			// by one-based position, so i = 0 reads .../Groups/[1] and the last loop reads
			// [gcount].
			int gcount=an();
			for(int i=0;i<gcount;i++)
			{		
					constbuf.j(snippetbuf.a());
					constbuf.k("/");
					constbuf.k(methodname);
					constbuf.k("/Groups/[");
					constbuf.d(i+1);
					constbuf.k("]");

					y(constbuf.a());	
					ibr30a5 groupdata=new ibr30a5();
					groupList.Add(groupdata);
					// The new entry is fetched back from the list through c() and then filled
					// field by field.
					ibr30a5 currentgroup=((ibr30a5)groupList.c());

					currentgroup.a(o("ID"));
					currentgroup.e(o("Name"));
					currentgroup.d(o("Description"));

				   // Raises the five-argument group callback with description, ID, name and two
				   // empty strings for each group read.
				   a(o("Description"),o("ID"),o("Name"),"","");
		
			}
		
			//cleanup
			c7();			
		}
		
		//Process		
		public void h()
		{

			//used to build the request
			ibr30dr snippetbuf=new ibr30dr();
			ibr30dr tmpbuf2=new ibr30dr();
			
			//prepare buffer and offset
			y();
			
			roleList.Clear();
			
			this.b("GetRolesAndPermissionsForSite", "directory/", snippetbuf);
			
			//try and do the site request sending xml
			this.v(this.abf.a());
					
			// Unlike the group and user queries, the role paths do not include the method name
			// after the snippet prefix.
			tmpbuf2.j(snippetbuf.a());
			tmpbuf2.k("/Roles/");
			
			//verify items are present
			this.y(tmpbuf2.a());
			
			int gcount=this.an();
			
			for(int i=0;i<gcount;i++)
			{
		
		
					tmpbuf2.j(snippetbuf.a());
					tmpbuf2.k("/Roles/[");
					tmpbuf2.d(i+1);
					tmpbuf2.k("]");

					this.y(tmpbuf2.a());	

					ibr30fo roledata=new ibr30fo();
					this.roleList.Add(roledata);
					ibr30fo currentrole=((ibr30fo)this.roleList.c());

					currentrole.a(this.o("ID"));
					currentrole.e(this.o("Name"));
					currentrole.d(this.o("Description"));
					// Hidden is set true only when k("True", Hidden text) returns 0.
					currentrole.a(this.k("True",this.o("Hidden")) == 0);
					currentrole.c(this.o("Type"));
                                        // When i() compares FullMask with the BasePermissions text
                                        // and returns 0, the mask is stored as -1, which as a long
                                        // has all 64 bits set. Any other text is converted by
                                        // av().
                                        long basePermissions = (long)(0 == ((ibr30hn)this).i("FullMask",this.o("BasePermissions")) ? -1 : av(this.o("BasePermissions")));                                      
                                        currentrole.a(basePermissions);
					
				   // Forwards the role to the six-argument callback, whose fifth argument is the
				   // long mask just stored.
				   this.a(currentrole.e(),currentrole.b(),currentrole.f(),currentrole.h(),currentrole.g(),currentrole.d());
				
			}
		
			//cleanup
			this.c7();			
		}
		
		
		//Process		
		public void i()
		{
			ibr30dr snippetbuf=new ibr30dr();
			ibr30dr constbuf=new ibr30dr();
			// Follows the same query pattern as a(), but for users; locationType again chooses the
			// Site or Web method name.
			string methodname= ((int) this.locationType) == 0 ? "GetUserCollectionFromSite" : "GetUserCollectionFromWeb";
			
			//prepare buffer and offset
			this.y();
			
			userList.Clear();
			
			this.b(methodname, "directory/", snippetbuf);
			
			//try and do the site request sending xml
			this.v(this.abf.a());
					
			constbuf.j(snippetbuf.a());
			constbuf.k("/");
			constbuf.k(methodname);
			constbuf.k("/Users");
			
			//verify items are present
			this.y(constbuf.a());
			
			int gcount=this.an();
			for(int i=0;i<gcount;i++)
			{
		
		
					constbuf.j(snippetbuf.a());
					constbuf.k("/");
					constbuf.k(methodname);
					constbuf.k("/Users/[");
					constbuf.d(i+1);
					constbuf.k("]");

					this.y(constbuf.a());	

					ibr30eb userdata=new ibr30eb();
					userList.Add(userdata);
					ibr30eb currentuser=((ibr30eb)userList.c());

					currentuser.a(this.o("ID"));
					currentuser.f(this.o("Sid"));
					currentuser.e(this.o("Name"));
					currentuser.d(this.o("LoginName"));
					currentuser.c(this.o("Email"));
					currentuser.b(this.o("Notes"));
					// IsSiteAdmin and IsDomainGroup become flags by the same k("True", ...) == 0
					// rule used for Hidden on roles.
					currentuser.b(this.k("True",this.o("IsSiteAdmin")) == 0);
					currentuser.a(this.k("True",this.o("IsDomainGroup")) == 0);
				   	this.a(currentuser.i(),currentuser.d(),currentuser.e(),currentuser.a(),currentuser.g(),currentuser.h(),currentuser.c(),currentuser.f());
		
			}
		
			//cleanup
			this.c7();			
		}
		
		
		
		
		
		
		
		//Process			
		public void j()
        	{
        	    	ibr30dr snippetbuf=new ibr30dr();
        	    	for(int i=0;i<groupList.a();i++)
        	    	{
				
             	    		//work with a group
				ibr30a5 groupobj= ((ibr30a5)groupList.d(i));

							
				//prepare buffer and offset
				y();
				b("UpdateGroupInfo", "directory/", snippetbuf);
				g("oldGroupName",groupobj.f());
				// When aw() returns 0 for the new name c(), the old name f() is sent again and the
				// group keeps its name. Otherwise the group is renamed to c().
				g("groupName",aw(groupobj.c())==0?groupobj.f():groupobj.c());
				g("ownerIdentifier",groupobj.h());
				g("ownerType",groupobj.g()==0?"User":"Group");
				g("description",groupobj.d());
									
				//do the request now
				try	{
					v(abf.a());
				}
				catch(ibr30b6 e)
				{
							ibr30dr tmpbuf1=new ibr30dr();
							tmpbuf1.k("Index: ");
							tmpbuf1.d(i);
						
							tmpbuf1.k(", Error: ");
							tmpbuf1.k(e.Message);
						
							throw new ibr30b6(909, tmpbuf1.a());            	    		
    					}
        		}
        		
        		//cleanup
        		c7();	
		}


		//Process		
		public void n()
        	{
        	
        	    ibr30dr snippetbuf=new ibr30dr();
        	    for(int i=0;i<roleList.a();i++)
        	    {
				
             	 
				ibr30fo roleobj= ((ibr30fo)roleList.d(i));
							
				//prepare buffer and offset
				y();
				b("UpdateRoleDefInfo", "directory/", snippetbuf);
				g("oldRoleName", roleobj.h());
				// Applies the same rename rule as groups: aw() of c() equal to 0 resends the old
				// name h().
				g("roleName",aw(roleobj.c())==0?roleobj.h():roleobj.c());
				g("description",roleobj.e());												
				ibr30dr tmpbuf = new ibr30dr();
				tmpbuf.a(roleobj.g());
				g("permissionMask",tmpbuf.a());
				//do the request now
				try	{
					v(abf.a());
				}
				catch(ibr30b6 e)
				{
							ibr30dr tmpbuf1=new ibr30dr();
							tmpbuf1.k("Index: ");
							tmpbuf1.d(i);
						
							tmpbuf1.k(", Error: ");
							tmpbuf1.k(e.Message);
						
							throw new ibr30b6(909, tmpbuf1.a());            	    		
    							}
        		}
        		
        		//cleanup
        		c7();	
		}
		
	
	
	





		
					
		//Process			
		public void m()
        	{
        	    	ibr30dr snippetbuf=new ibr30dr();
        	    	for(int i=0;i<userList.a();i++)
        	    	{
				
             	    		//work with a user
	    			ibr30eb userobj= ((ibr30eb)userList.d(i));
							
				//prepare buffer and offset
				y();
				// Sends each user's login name together with that user's name, email and notes
				// from the list entry.
				b("UpdateUserInfo", "directory/", snippetbuf);
				g("userLoginName",userobj.g());
				g("userName",userobj.h());
				g("userEmail",userobj.i());
				g("userNotes",userobj.c());
									
				//do the request now
				try	{
					v(abf.a());
				}
				catch(ibr30b6 e)
				{
							ibr30dr tmpbuf1=new ibr30dr();
							tmpbuf1.k("Index: ");
							tmpbuf1.d(i);
						
							tmpbuf1.k(", Error: ");
							tmpbuf1.k(e.Message);
						
							throw new ibr30b6(909, tmpbuf1.a());            	    		
    							}
        		}
        		//cleanup
        		c7();	
		}





		
					
		//Process		
		public void n(String username)
		{
			//used to build the request
			ibr30dr snippetbuf=new ibr30dr();
			ibr30dr tmpbuf2=new ibr30dr();
			
			//prepare buffer and offset
			y();
			
			// Unlike a(), this query asks for one user's groups and always uses
			// GetGroupCollectionFromUser, whatever locationType holds.
			groupList.Clear();
			
			b("GetGroupCollectionFromUser", "directory/", snippetbuf);

			g("userLoginName", username);

			//try and do the site request sending xml
			v(abf.a());
					
			tmpbuf2.j(snippetbuf.a());
			tmpbuf2.k("/GetGroupCollectionFromUser/Groups/");
			
			//verify items are present
			y(tmpbuf2.a());
			
			int gcount=an();
			for(int i=0;i<gcount;i++)
			{
		
		
					tmpbuf2.j(snippetbuf.a());
					tmpbuf2.k("/GetGroupCollectionFromUser/Groups/[");
					tmpbuf2.d(i+1);
					tmpbuf2.k("]");

					y(tmpbuf2.a());	

					ibr30a5 groupdata=new ibr30a5();
					groupList.Add(groupdata);
					ibr30a5 currentgroup=((ibr30a5)groupList.c());

					currentgroup.a(o("ID"));
					currentgroup.e(o("Name"));
					currentgroup.d(o("Description"));
					a(o("Description"),o("ID"),o("Name"),"","");
			}
		
			//cleanup
			c7();			
		}
		
		//Process		
		public void i(String username)
		{
			//used to build the request
			ibr30dr snippetbuf=new ibr30dr();
			ibr30dr tmpbuf2=new ibr30dr();
			
			//prepare buffer and offset
			y();
			
			// Reads one user's roles into a cleared roleList, using the same Hidden and FullMask
			// rules as h().
			roleList.Clear();
			
			b("GetRoleCollectionFromUser", "directory/", snippetbuf);
                       
			g("userLoginName", username);

			//try and do the site request sending xml
			v(abf.a());
					
			tmpbuf2.j(snippetbuf.a());
			tmpbuf2.k("/GetRoleCollectionFromUser/Roles/");
			
			//verify items are present
			y(tmpbuf2.a());
			
			int gcount=an();
			for(int i=0;i<gcount;i++)
			{
		
		
					tmpbuf2.j(snippetbuf.a());
					tmpbuf2.k("/GetRoleCollectionFromUser/Roles/[");
					tmpbuf2.d(i+1);
					tmpbuf2.k("]");

					y(tmpbuf2.a());	

					ibr30fo roledata=new ibr30fo();
					roleList.Add(roledata);
					ibr30fo currentobj=((ibr30fo)roleList.c());

					currentobj.a(o("ID"));
					currentobj.e(o("Name"));
					currentobj.d(o("Description"));
					currentobj.a(k("True",o("Hidden")) == 0);
					currentobj.c(o("Type"));
                                        long basePermissions = (long)(0 == ((ibr30hn)this).i("FullMask",o("BasePermissions")) ? -1 : av(o("BasePermissions")));                                      
                                        currentobj.a(basePermissions);
				   	a(currentobj.e(),currentobj.b(),currentobj.f(),currentobj.h(),currentobj.g(),currentobj.d());		
			
			}
		
			//cleanup
			c7();			
		}
		
		
		
		//User convenience event. Operation base class adapter	
		public void a(string adef,string bdef,string cdef,string ddef,string edef)
		{
			// Each adapter here does nothing when abs is null, that is when the constructor got no
			// ibr30gs.
			if (abs!=null) abs.c(adef,bdef,cdef,ddef,edef);
		}
		
		//User convenience event. Operation base class adapter	
		public void a(string adef,bool bdef,string cdef,string ddef,long edef,string fdef)
		{
			if (abs!=null) abs.a(adef,bdef,cdef,ddef,edef,fdef);
		}
		
		//User convenience event. Operation base class adapter	
		public void a(string adef,String bdef,bool cdef,bool ddef,String edef,String fdef,String gdef,String hdef)
		{
			if (abs!=null) abs.a(adef,bdef,cdef,ddef,edef,fdef,gdef,hdef);
		}
		

		//Status event. Base class adapter	
		public override void c9(int key, String value)
		{	
		// Status reports are passed on with the key and value unchanged.
		if (abs!=null) abs.h(key, value);
		}
		
		//use events from structure if callback was passed in constructor
		public override void de(byte[] newfiledata, String szServerRelativeFolder, String szFilename, string szFlags, bool[] cancel)
		{
		
			// cancel is handed over as the same array, so a value the callback stores in it is
			// seen by whoever raised this event.
			if (abs!=null) abs.de(newfiledata,szServerRelativeFolder,szFilename,szFlags,cancel);
		}
		
		//use events from structure if callback was passed in constructor	
		public override void dd(string SoapResponseData)
		{
		
			if (abs!=null) abs.dd(SoapResponseData);
		}
		
		/// <summary>
		/// Overrides only to call the base version with the same argument.
		/// </summary>
		override protected internal string c5(ibr30gh atype)
		{return base.c5(atype);}
	}
}
